/// <summary>
/// Holds plain int ids: seven music ids numbered 1 to 7 and SE_01 to SE_21 equal to their suffixes,
/// so the two sets share values and are told apart only by the call that receives them.
/// </summary>
public class finalSound{
public int TITLE_1 = 1;
public int STAGE_1 = 2;
public int STAGE_2 = 3;
public int STAGE_3 = 4;
public int MISS_TAKE = 5;
public int GAME_CLEAR = 6;
public int STAGE_CLEAR = 7;

//効果音
public int SE_01 = 1;
public int SE_02 = 2;
public int SE_03 = 3;
public int SE_04 = 4;
public int SE_05 = 5;
public int SE_06 = 6;
public int SE_07 = 7;
public int SE_08 = 8;
public int SE_09 = 9;
public int SE_10 = 10;
public int SE_11 = 11;
public int SE_12 = 12;
public int SE_13 = 13;
public int SE_14 = 14;
public int SE_15 = 15;
public int SE_16 = 16;
public int SE_17 = 17;
public int SE_18 = 18;
public int SE_19 = 19;
public int SE_20 = 20;
public int SE_21 = 21;
}
