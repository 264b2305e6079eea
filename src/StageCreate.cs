/*
 * Builds a level's course by laying out a run of chunks side by side along x. init writes chunk
 * ids into stage_num_data based on the game type and level, then calls stage_call once per chunk.
 * Each call reads the id at stage_count, creates that chunk's ground, walls, enemies, traps and
 * scenery through the earth, enemy and object groups with every x offset by move_stage_x, and ends
 * with move_stage, which advances both counters. Ids in the 100s, 200s and 300s also add a band of
 * BG_ pieces. After the chunks, init may scatter night stars, sets s.cam.max_x from the total
 * length and calls s.player.save_point_update().
 */
using DxLibDLL;

public class StageCreate : SetVoid{
	
	/// <summary>
	/// Only run and draw read this flag, and both of their bodies are empty, so its value has no
	/// effect in the code shown.
	/// </summary>
	public int on = 1;

	/// <summary>
	/// Queue of chunk ids that stage_call reads one per call, at index stage_count. init overwrites
	/// only the first six or four entries and never clears the rest, so later entries keep whatever
	/// they held before. The initial values 1 and 0 select the chunk-1 and chunk-0 branches, and 2
	/// matches no branch. With ten slots, an eleventh stage_call that reaches move_stage would push
	/// stage_count past the array's end.
	/// </summary>
	public int[] stage_num_data = new int[]{
		1 , 0 , 0 , 
		2 , 0 ,
		0 ,
		0 , 0 , 0 , 
		0
		};



	/// <summary>
	/// World x where the next chunk starts; every position inside a chunk is written relative to
	/// it. It grows by each chunk's advance, so after init it holds the course length. For chunks
	/// 101 to 104 that is 1500 + 1800 + 2050 + 2200 = 7550.
	/// </summary>
	public int move_stage_x;

	/// <summary>
	/// Index into stage_num_data of the next chunk to build. Only move_stage advances it, so a call
	/// whose id matches no branch leaves it unchanged.
	/// </summary>
	public int stage_count;

	public int save_point_y = 360;
	public int save_point_x;

	//-------------------------------------------
	public void init (){
		// Both counters are zeroed before any stage_call so that the first chunk reads index 0 and
		// starts at world x 0. Without this, a second init would append to the end of the previous
		// course.
		stage_count = 0;
		move_stage_x = 0;

		//条件合ったらロゴ描画かもしれないフラグON
		s.wjg.logo_draw_flag = 1;

		//メインプレイの場合
		if(s.gametype == s.GAMETYPE_MAIN && s.game_level != 0){
			// Main-play ids run from level * 100 + 1 to level * 100 + 6, so level 2 gives 201 to
			// 206. Those ids also fall in the 200–299 range, which picks the background band in
			// stage_call.
			int first_num = 1 + s.game_level * 100;
			//loopシーンを指定
			for(int i= 0 ; i < 6 ; i ++){
				stage_num_data[i] = first_num + i;
			}
			//ステージシーンを作る
			for(int i= 0 ; i < 6 ; i ++){
				// Each call consumes the next id and advances stage_count itself, so the loop
				// needs no index. The six calls match the six ids just written.
				stage_call();
			}
		}

		//練習階層やタイトルの場合
		if(s.gametype == s.GAMETYPE_TITLE || s.game_level == 0){
			// The title screen and level 0 reuse the first four ids of level 1 (101 to 104). They
			// never reach 105 or 106, the chunk with the goal point.
			int first_num = 101;
			//loopシーンを指定
			for(int i = 0 ; i <4 ; i ++){
				stage_num_data[i] = first_num + i;
			}
			//ステージシーンを作る
			for(int i = 0 ; i <4 ; i ++){
				// Four calls for four ids, so the entries from index 4 on are not read by this
				// path.
				stage_call();
			}
		}

		//世界が夜の場合
		if(s.wjg.stage_bg_type == 2){
			// Passing 1 means each of the 51 star effects gets 255 written into its free[2].
			star_create(1);
		}

		// The course length minus s.game_display_w goes into s.cam.max_x. For level 1 the advances
		// sum to 1500 + 1800 + 2050 + 2200 + 1850 + 850 = 10250. If neither branch above ran,
		// move_stage_x is still 0 and the value is negative.
		s.cam.max_x = move_stage_x - s.game_display_w;
		// Called last, after every chunk, including its SAVE_POINT objects, has been created.
		s.player.save_point_update();
	}

	/// <summary>
	/// Builds one chunk. It reads the id at stage_count and runs the matching branch, which places
	/// objects relative to move_stage_x and then calls move_stage with the chunk's advance. It then
	/// adds the background band for the id's hundred range. Because set_stage is read once and each
	/// branch tests a distinct constant, at most one branch runs. An id with no branch, such as 107
	/// or 401, creates no chunk and does not advance stage_count, so the next call reads the same
	/// entry again; 107 would still get the 100s background band.
	/// </summary>
	public void stage_call(){
		// Holds the index returned by the latest create call. The next line uses it to reach that
		// object for line_set or to set w.
		int n = -1;
		// The id is read once, before any branch. The stage_count increment inside a branch
		// therefore cannot make a later branch match in the same call.
		int set_stage = stage_num_data[stage_count];
		// init never writes 0 or 1, so these two chunks run only when stage_num_data holds those
		// ids, as its initial values do. Unlike the three-digit chunks, they ignore the indices
		// create returns and call no line_set.
		if(set_stage == 0){
			s.earth_group.create(
				-50 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH,0,0
				,250 , 0 , 0);

			s.earth_group.create(
				200 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH,0,0
				,400 , 0 , 0);

			s.earth_group.create(
				600 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH,0,0
				,400 , 0 , 0);

			s.earth_group.create(
				120 + move_stage_x , 100 ,
				s.earth_group.MAIN_EARTH,0,0
				,200 , 0 , 2
				);

			s.earth_group.create(
				240 + move_stage_x , 300 ,
				s.earth_group.MAIN_EARTH,0,0
				,200 , 0 , 1
				);

			wall_create(200 + move_stage_x , 100 , 200 , 0,0);

			//石
			s.obje_group.create(300 + move_stage_x ,main_h() - 200 , s.obje_group.STONE_1 , 0,0,1,0,0);
			//草
			s.obje_group.create(500 + move_stage_x ,main_h() - 200 , s.obje_group.WEED_1 , 0,0,1,0,0);
			s.obje_group.create(600 + move_stage_x ,main_h() - 200 , s.obje_group.WEED_2 , 0,0,1,0,0);

			//雲
			s.obje_group.create(500 + move_stage_x ,100f , s.obje_group.CROUD_1 , 0,0,1,0,0);
			s.obje_group.create(600 + move_stage_x ,200f , s.obje_group.CROUD_2 , 0,0,1,0,0);

			s.obje_group.create(move_stage_x ,under_h() , s.obje_group.BG_MOUNTAIN_1 , 0,0,1,0,0);
			s.obje_group.create(400 + move_stage_x ,under_h() , s.obje_group.BG_CROUD_1 , 0,0,1,0,0);

			//敵
			s.obje_group.create(400 + move_stage_x ,main_h() - 200 , s.obje_group.NEEDLE1 , 0,0,1,0,0);
			s.enemy_group.create(600 + move_stage_x ,main_h() - 200 , s.enemy_group.ENEMY_1 , 0,0,1,0,0);
			// The advance of 1200 sets where the next chunk begins. The last ground piece here
			// ends at 1000, reading the sixth argument as a length.
			move_stage( 1200);	
		}

		// The sixth earth argument reads as a length: in later chunks, consecutive pieces meet at
		// x plus that value. On that reading, the ground covers -50 to 200 and 240 to 840, and the
		// chunk advances 1000.
		if(set_stage == 1){
			s.earth_group.create(
				-50 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH,0,0
				,250 , 0 , 0);

			s.earth_group.create(
				240 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH,0,0
				,600 , 0 , 0);

			s.enemy_group.create(400 + move_stage_x ,main_h() - 100 , s.enemy_group.POWER_UP , 0,0,1,0,0);

			s.enemy_group.create(480 + move_stage_x , main_h() - 200, s.enemy_group.ENEMY_2_NEEDLE , 0,0,1 , 0,0);
			s.enemy_group.create(640 + move_stage_x , main_h() - 200, s.enemy_group.ENEMY_2_NEEDLE_BIG , 0,0,1 , 0,0);

			move_stage(1000);
		}

		// The first ground piece starts 200 before the chunk. Its 1700 brings its end to 1500,
		// which equals this chunk's advance. When 101 is the first chunk, this also puts ground at
		// negative world x.
		if(set_stage == 101){
			//左端
			n = s.earth_group.create(-200 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,1700 , 0 , 0);
			// line_set(left, right): 1 draws the edge and its shadow on that side, 0 leaves it
			// plain where the piece joins other ground.
			s.earth_group.earth[n].line_set(0 , 0);

			//地震チュートリアル＋アイテムチュートリアル
			n = s.earth_group.create(600 + move_stage_x , main_h() - 150 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,350 , 0 , 1);	

			// Opening from y 80 to 320. wall_create builds a top piece 380 tall from -300 and a
			// bottom piece 100 tall that ends at 420.
			wall_create(1200 + move_stage_x , 80 , 240 , 0,0);

			s.enemy_group.create(510 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(680 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(920 + move_stage_x , 240 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.obje_group.create(150 + move_stage_x , main_h(),
				s.obje_group.GRASS_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(250 + move_stage_x , main_h(),
				s.obje_group.GRASS_2,0,0 ,1 , 0 , 0);

			s.obje_group.create(900 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1000 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);


			s.obje_group.create(200 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(900 + move_stage_x , 150f,
				s.obje_group.CROUD_2 ,0,0,1 , 0 , 0);

			s.obje_group.create(1400 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1500 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1600 + move_stage_x , main_h(),
				s.obje_group.GRASS_2,0 ,0 ,1 , 0 , 0);

			// The advance of 1500 equals the end of the long first ground piece (-200 + 1700).
			move_stage(1500);
		}

		// Ground runs end to end: 0 to 400, the PITFALL_1 piece from 400 to 700, then 700 to 1400.
		// The last piece runs 1400 to 1800, equal to the 1800 advance. The first and third pieces
		// draw only the edge that faces the pitfall piece.
		if(set_stage == 102){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 0);
			// Right edge drawn because the PITFALL_1 piece starts exactly where this one ends.
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(400 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				s.earth_group.PITFALL_1,0 ,300 , 0 , 0);

			n = s.earth_group.create(700 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,700 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);

			n = s.earth_group.create(900 + move_stage_x , main_h()  - 100,
				s.earth_group.MAIN_EARTH ,
				0,0 ,150 , 0 , 1);

			n= s.earth_group.create(1000 + move_stage_x , main_h() - 250 , 
									s.earth_group.MAIN_EARTH,
									0,0,250 , 0 , 2);

			// The opening runs from -200 to 80, so the top piece is only 100 tall (-300 to -200)
			// and the bottom one 340 tall (80 to 420).
			wall_create(1350 + move_stage_x , -200 , 280 , 0,0);


			s.enemy_group.create(260 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(400 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1200 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1300 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_NEEDLE_1 ,
				0,0 ,1 , 0 , 0);


			s.obje_group.create(200 + move_stage_x , 150f,
				s.obje_group.CROUD_2,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(800 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0 ,0 ,1 , 0 , 0);

			//草
			s.obje_group.create(1150 + move_stage_x , main_h(),
				s.obje_group.WEED_2,0 ,0 ,1 , 0 , 0);

			// Both ends stay plain: the left meets the 700-to-1400 piece and the right meets the
			// next chunk at 1800.
			n = s.earth_group.create(1400 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 2);
			s.earth_group.earth[n].line_set(0 , 0);
			s.obje_group.create(1500 + move_stage_x , 100f,
				s.obje_group.CROUD_2,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1400 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1500 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1800 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1700 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0 ,0 ,1 , 0 , 0);

			move_stage(1800);
		}

		// Ground runs 0 to 800, then a gap to 1000, a piece from 1000 to 1200, and a gap to 1400.
		// The last piece runs 1400 to 2050, matching the advance. line_set is called only on the
		// outer pieces: (0,1) on the first and (1,0) on the last.
		if(set_stage == 103){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,800 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(1000 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 0);

			n = s.earth_group.create(1400 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,650 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);

			// The opening runs from 280 to 600, which ends below 420. w_bottom_h is -180, so only
			// the 580-tall top piece is built.
			wall_create(1600 + move_stage_x , 280 , 320 , 0,0);


			s.enemy_group.create(400 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_2 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(700 + move_stage_x , 340 ,
				s.enemy_group.ENEMY_2 ,
				1,0,1 , 0 , 0);
			
			n = s.earth_group.create(1150 + move_stage_x , -100 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.TRAP_CAT_CALL,0,200,0,0);

			
			s.obje_group.create(150 + move_stage_x , main_h(),
				s.obje_group.GRASS_3,0,0,1 , 0 , 0);


			s.obje_group.create(500 + move_stage_x , 100f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			s.obje_group.create(900 + move_stage_x , 150f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			s.obje_group.create(1900 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0,0,1 , 0 , 0);

			// The advance equals 1400 + 650, the end of the last ground piece.
			move_stage(2050);
		}

		// Ground 0 to 300, a platform from 450 to 650 set 150 above ground, and two LIFT_1 pieces
		// at 800 and 1100 with PITFALL_1 as their subtype. Then ground runs 1400 to 1800. The
		// first piece draws only its right edge; the others draw both edges.
		if(set_stage == 104){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,300 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(
				400 + 50 + move_stage_x , main_h() - 150 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 0
				);
			s.earth_group.earth[n].line_set(1 , 1);

			s.earth_group.create(
				800 + move_stage_x , 200 ,
				s.earth_group.LIFT_1,
				s.earth_group.PITFALL_1,0,160,20,0
				);

			s.earth_group.create(
				1100 + move_stage_x , 300 ,
				s.earth_group.LIFT_1,
				s.earth_group.PITFALL_1,0,160,20,0
				);

			n = s.earth_group.create(
				1400 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 0
				);
			s.earth_group.earth[n].line_set(1 , 1);

			// Opening from 40 to 180: a top piece 340 tall and a bottom piece 240 tall.
			wall_create(1700 + move_stage_x , 40 , 140 , 0,0);

			n = s.earth_group.create(
				1450 + move_stage_x , -100 ,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_WALL_FALL,0,200,0,0
			);


			s.enemy_group.create(200 + move_stage_x , 400 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(600 + move_stage_x , 140 ,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1000 + move_stage_x , 400 ,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1400 + move_stage_x , 80 ,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);



			s.obje_group.create(300 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0,0,1 , 0 , 0);

			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.GRASS_2,0,0,1 , 0 , 0);

			s.obje_group.create(500 + move_stage_x , main_h() - 200,
				s.obje_group.GRASS_1,0,0,1 , 0 , 0);

			n = s.earth_group.create(1850 + move_stage_x , main_h() - 50,
				s.earth_group.MAIN_EARTH,
				0,0 ,300 , 0 , 2);
			s.earth_group.earth[n].line_set(1,1);

			s.obje_group.create(2000 + move_stage_x , 100f,
				s.obje_group.CROUD_2,0,0,1,0,0);

			s.obje_group.create(2000 + move_stage_x , main_h() - 50,
				s.obje_group.SAVE_POINT,0,0,1,0,0);

			// The last piece, 1850 to 2150, sits 50 above ground. The 2200 advance leaves 50
			// beyond it.
			move_stage(2200);
		}

		// Ground 0 to 900, a platform from 500 to 750, and a piece sunk 50 below ground from 900
		// to 1250. A FALL_MOVE piece sits 300 above ground at 650. The last stretch runs 1250 to
		// 1850, equal to the advance.
		if(set_stage == 105){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,900 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(
				500 + move_stage_x, main_h() - 150 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,250 , 0 , 1);

			n = s.earth_group.create(
				900 + move_stage_x , main_h() + 50,
				s.earth_group.MAIN_EARTH ,
				0,0 ,350 , 0 , 1
				);

			n = s.earth_group.create(
				650 + move_stage_x , main_h() - 300 ,
				s.earth_group.MAIN_EARTH ,
				s.earth_group.FALL_MOVE , 0,
				400 , 0 , 2
				);

			n = s.earth_group.create(
				1250 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,600 , 0 , 0
				);
			s.earth_group.earth[n].line_set(1 , 0);

			// The strip sits at main_h() + 13, just above the sunken piece created at the same x
			// with main_h() + 50.
			n = s.obje_group.create(900 + move_stage_x , main_h() + 13,
				s.obje_group.NEEDLE1,0,0,0,0,0);
			// The 350 equals that sunken piece's sixth argument, so the strip spans the same
			// stretch. It is set through the index create returned, so no create may come between
			// these two lines.
			s.obje_group.obje1[ n].w = 350;

			s.enemy_group.create(450 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_NEEDLE_1 ,
				0,0 ,1 , 0 , 0);
			s.enemy_group.create(800 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);


			s.obje_group.create(200 + move_stage_x , 150f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);
			s.obje_group.create(1200 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0,0,1 , 0 , 0);

			s.obje_group.create(400 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(move_stage_x , main_h(),
				s.obje_group.GRASS_3,0,0,1 , 0 , 0);

			s.obje_group.create(1300 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(1550 + move_stage_x , main_h(),
				s.obje_group.STONE_1,0,0,1 , 0 , 0);


			// Opening from 20 to 220: a top piece 320 tall and a bottom piece 200 tall.
			wall_create(1500 + move_stage_x , 20 , 200 , 0,0);


			s.obje_group.create(1800 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0,0,1 , 0 , 0);

			// The advance equals 1250 + 600, the end of the last ground piece.
			move_stage(1850);
		}

		// Ground 0 to 150, then a gap, then 300 to 1300. The second piece runs 450 past the 850
		// advance, so ground extends beyond the length that s.cam.max_x is computed from.
		if(set_stage == 106){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,150 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(300 + move_stage_x, main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,1000 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.obje_group.create(680 + move_stage_x , main_h(),
				s.obje_group.GOAL_POINT,0,0,1 , 0 , 0);


			s.enemy_group.create(400 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			n = s.earth_group.create(
			 	420 + move_stage_x , -100 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.TRAP_NEEDLE_CREATE,0,200,0,0);

			n = s.earth_group.create(
			 	600 + move_stage_x , -100 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.TRAP_CANNON_CREATE,0,200,200,0);


			n = s.earth_group.create(
			 	750 + move_stage_x , 300 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.GOAL_EVENT,0,200,200,0);

			s.obje_group.create(480 + move_stage_x , main_h(),
				s.obje_group.GRASS_2,0,0,1 , 0 , 0);

			s.obje_group.create(200 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0,0,1 , 0 , 0);

			// Advance shorter than the ground laid out here (see the note at the start of this
			// chunk).
			move_stage(850);
		}

		// Ground -50 to 200, the PITFALL_1 piece 200 to 500, then 500 to 1100, with two platforms
		// above it. After a gap, ground runs 1400 to 1900, matching the advance. Three
		// ENEMY_NEEDLE_1 are spaced 70 apart at 550, 620 and 690.
		if(set_stage == 201){
			n = s.earth_group.create(-50 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,250 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 0);

			n = s.earth_group.create(200 + move_stage_x, main_h() ,
				s.earth_group.MAIN_EARTH ,
				s.earth_group.PITFALL_1,0 ,300 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 0);

			n = s.earth_group.create(500 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,600 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);


			n = s.earth_group.create(700 + move_stage_x, main_h() - 300 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,300 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(900 + move_stage_x , main_h() - 150 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,300 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1400 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,500 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);

			s.obje_group.create(1650 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0 ,0 ,1 , 0 , 0);


			s.enemy_group.create(550 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_NEEDLE_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(620 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_NEEDLE_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(690 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_NEEDLE_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(800 + move_stage_x , 120 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1000 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1150 + move_stage_x , 120 ,
				s.enemy_group.CROUD_FAKE_1 ,
				0,0 ,1 , 0 , 0);

			s.obje_group.create(100 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0,0,1 , 0 , 0);

			s.obje_group.create(450 + move_stage_x , 150f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			//草
			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(600 + move_stage_x , main_h(),
				s.obje_group.WEED_2,0,0,1 , 0 , 0);

			s.obje_group.create(950 + move_stage_x , main_h()-200,
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			wall_create(1400 + move_stage_x , -50 , 250 , 0,0);

			// The advance equals 1400 + 500.
			move_stage(1900);
		}

		// Ground 0 to 500, then a gap until 1300, then 1300 to 1900 and 1800 to 2700; the last end
		// equals the advance. LIFT_1 pieces at 650 and 950 sit over the gap.
		if(set_stage == 202){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,500 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			// Reading w as width, the three strips at y 40 run back to back: -50 to 200, 200 to
			// 350 (the TRAP_NEEDLE_3 one), and 350 to 1650. The last one ends where the wall below
			// is placed.
			n = s.obje_group.create(move_stage_x - 50, 40f ,
				s.obje_group.NEEDLE1,
				1,1,1,0,0);
			s.obje_group.obje1[n].w = 250;

			n = s.obje_group.create(move_stage_x + 200 , 40f,
			s.obje_group.NEEDLE1,
			s.obje_group.TRAP_NEEDLE_3,1 ,1,0,0);
			s.obje_group.obje1[n].w = 150;

			n = s.obje_group.create(move_stage_x + 350, 40f,
			s.obje_group.NEEDLE1,
			1,1 ,1,0,0);
			s.obje_group.obje1[n].w = 1300;

			// Strip at y 480 running 500 to 1300, exactly the gap between the first ground piece
			// and the one created at 1300.
			n = s.obje_group.create(move_stage_x + 500, 480f,
			s.obje_group.NEEDLE1,
			1,0 ,1,0,0);
			s.obje_group.obje1[n].w = 800;

			// Opening from 100 to 300: a top piece 400 tall and a bottom piece 120 tall.
			wall_create(1650 + move_stage_x , 100 , 200 , 0,0);

			
			n = s.earth_group.create(1300 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,600 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);

			n = s.earth_group.create(
			 	50 + move_stage_x , -200 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.TRAP_NEEDLE_FALL_1,0,200,840,0);

			//敵
			s.enemy_group.create(1500 + move_stage_x ,420f, 
				s.enemy_group.ENEMY_2,0,0,1,0,0);

			n = s.earth_group.create(
				650 + move_stage_x , 350 ,
				s.earth_group.LIFT_1,
				s.earth_group.PITFALL_1,0,160,20,0);

			n = s.earth_group.create(
				950 + move_stage_x , 250 ,
				s.earth_group.LIFT_1,
				s.earth_group.UP_1,0,160,20,0);


			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.GRASS_1,0,0,1 , 0 , 0);

			s.obje_group.create(1400 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			n = s.earth_group.create(1800 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,900 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 0);

			s.obje_group.create(2050 + move_stage_x , 70f,
				s.obje_group.CROUD_2,0,0,1,0,0);

			s.obje_group.create(2450 + move_stage_x , 110f,
				s.obje_group.CROUD_2,0,0,1,0,0);

			s.obje_group.create(2000 + move_stage_x , main_h(),
				s.obje_group.GRASS_3,0,0,1 , 0 , 0);	

			n = s.earth_group.create(1800 + move_stage_x , -100 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.BG_CHANGE,0,200,0,0);	

			s.obje_group.create(2400 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0,0,1 , 0 , 0);	
			// The advance equals the end of the last ground piece, 1800 + 900.
			move_stage(2700);
		}

		// Ground 0 to 350, with raised pieces at 250, 600 and 850. A gap runs until 1400, then
		// ground runs to 2550, equal to the advance. Two WALL_1 pieces, sharing w1 and ana_w,
		// stand near the end of the chunk.
		if(set_stage == 203){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,350 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(move_stage_x + 250 , main_h() -200 ,
				s.earth_group.MAIN_EARTH ,
				0,0,300 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(move_stage_x + 600 , main_h() -50 ,
				s.earth_group.MAIN_EARTH ,
				0,0,200 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);


			n = s.earth_group.create(move_stage_x + 850 , main_h() -200 ,
				s.earth_group.MAIN_EARTH ,
				0,0,300 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(move_stage_x + 1400 , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0,1150 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 0);


			s.enemy_group.create(200 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(300 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);	

			s.enemy_group.create(500 + move_stage_x , 120 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1070 + move_stage_x , 150 ,
				s.enemy_group.ENEMY_2_NEEDLE ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1700 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_NEEDLE_1,0,0,1 , 0 , 0);

			s.enemy_group.create(930 + move_stage_x , 280 ,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(600 + move_stage_x , 360 ,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);
				
			s.earth_group.create(550 + move_stage_x , -100 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.TRAP_CANNON_CREATE_2,0 ,200,0,0);

			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);


			s.obje_group.create(350 + move_stage_x ,main_h() - 250,
				s.obje_group.WEED_1,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(950 + move_stage_x , main_h()  - 250,
				s.obje_group.GRASS_1 ,0,0 ,1, 0, 0);

			s.obje_group.create(1500 + move_stage_x , main_h(),
				s.obje_group.GRASS_2 ,0 ,0,1,0,0);

			s.obje_group.create(50 + move_stage_x , 100f,
				s.obje_group.CROUD_2,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1300 + move_stage_x , 100f,
				s.obje_group.CROUD_2,0 ,0 ,1 , 0 , 0);


			// w1 is the left wall x; the moving wall sits 250 to its right with the same wall
			// width ana_w.
			int w1 = 1850;
			int ana_w = 24;

			// This piece is offset from w1 by 250, which puts it at 2100 into the chunk. It sits
			// at y -100, with 330 in the slot that wall_create fills with a height.
			n = s.earth_group.create(
				w1 + move_stage_x + 250, -100,
				s.earth_group.WALL_1,
				s.earth_group.MOVE_WALL_1,
				0, ana_w, 330 , 0
				);
			
			// Starts at 270 with 150 in the height slot, so it reaches 420, the ground line.
			n = s.earth_group.create( 
				w1 + move_stage_x, 270,
				s.earth_group.WALL_1,
				0, 0, ana_w, 150, 0
				);

			s.obje_group.create(2100 + move_stage_x , 100f ,
				s.obje_group.CROUD_2,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(1950 + move_stage_x , main_h(),
				s.obje_group.GRASS_3,0 ,0 ,1 , 0 , 0);

			s.obje_group.create(2400 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0 ,0 ,1 , 0 , 0);

			// The advance equals 1400 + 1150.
			move_stage(2550);
		}

		// Ground 0 to 400, then a gap, then 600 to 1300 with platforms above it at 650 and 1050. A
		// piece at 1450 sits 30 above ground, and the last piece runs 1750 to 2150, equal to the
		// advance.
		if(set_stage == 204){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(600 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,700 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(650 + move_stage_x , main_h() -150 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 1);
			s.earth_group.earth[n].line_set(1,1);

			n = s.earth_group.create(1050 + move_stage_x , main_h() - 250 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 2);
			s.earth_group.earth[n].line_set(1,1);

			n = s.earth_group.create(1450 + move_stage_x , main_h() -30,
				s.earth_group.MAIN_EARTH ,
				0,0 ,250 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			s.enemy_group.create(800 + move_stage_x , 140 ,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1550 + move_stage_x , 90,
				s.enemy_group.CANNON_1 ,
				0,0 ,1 , 0 , 0);

			// A hand-built wall spanning y 5 to 225 at the same x as the CANNON_1 created just
			// above.
			s.earth_group.create(
				1550 + move_stage_x , 5 ,
				s.earth_group.WALL_1,0,0,24,220,0
			);

			s.earth_group.create(
				220 + move_stage_x , -200,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_ENEMY2_CREATE_1,
				0 , 200, 840, 0
				);

			n= s.obje_group.create(600 + move_stage_x , 440 ,
				s.obje_group.NEEDLE1,
				s.obje_group.TRAP_NEEDLE_1,0,0,0,0);
			// 700 matches the ground piece that starts at 600 with length 700, so the strip at y
			// 440 runs under that whole piece.
			s.obje_group.obje1[n].w = 700;

			s.earth_group.create(
				1350 + move_stage_x , -200,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_WALL_ADD,
				0 , 200, 840, 0
				);

			s.obje_group.create(move_stage_x , main_h() ,
				s.obje_group.BIG_TREE_1 , 0,0 ,1,0,0);

			s.obje_group.create(300 + move_stage_x , 100,
				s.obje_group.CROUD_1 , 0,0 ,1,0,0);


			s.obje_group.create(800 + move_stage_x , 70,
				s.obje_group.CROUD_2 , 0,0 ,1,0,0);

			s.obje_group.create(1400 + move_stage_x , 120,
				s.obje_group.CROUD_2 , 0,0 ,1,0,0);

			n = s.earth_group.create(1750 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 0);
			
			s.obje_group.create(1900 + move_stage_x , 100,
				s.obje_group.CROUD_2 , 0,0 ,1,0,0);

			s.obje_group.create(1900 + move_stage_x , main_h(),
				s.obje_group.WEED_1 , 0,0 ,1,0,0);

			s.obje_group.create(2000 + move_stage_x , main_h(),
				s.obje_group.WEED_1 , 0,0 ,1,0,0);

			s.obje_group.create(1850 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT , 0,0 ,1,0,0);

			// The advance equals the end of the last ground piece, 1750 + 400.
			move_stage(2150);
		}

		// Ground 0 to 700, a piece sunk 50 from 700 to 1000, then 1000 to 1200, and a PITFALL_2
		// piece from 1200 to 1500. The last piece runs 1500 to 1850, equal to the advance. A
		// platform spans 850 to 1150, 200 above ground.
		if(set_stage == 205){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,700 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);
			n = s.earth_group.create(700 + move_stage_x , main_h() + 50 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,300 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1000 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);


			n = s.earth_group.create(850 + move_stage_x , main_h() - 200 , 
									s.earth_group.MAIN_EARTH,
									0,0,300 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1200 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				s.earth_group.PITFALL_2,0,300 , 400 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1500 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,350 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);



			s.enemy_group.create(100 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_2_NEEDLE ,
				2,0 ,1 , 0 , 0);	

			s.enemy_group.create(200 + move_stage_x , 420 ,
				s.enemy_group.ENEMY_2_NEEDLE ,
				2,0 ,1 , 0 , 0);

			s.enemy_group.create(950 + move_stage_x , 470 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(1100 + move_stage_x , 220 ,
				s.enemy_group.ENEMY_1 ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(450 + move_stage_x , main_h() - 100,
				s.enemy_group.POWER_UP ,
				0,0 ,1 , 0 , 0);

			s.enemy_group.create(600 + move_stage_x , 420,
				s.enemy_group.ENEMY_2_NEEDLE ,
				2,0 ,1 , 0 , 0);



			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.STONE_1,0,0,1 , 0 , 0);

			s.obje_group.create(150 + move_stage_x , main_h(),
				s.obje_group.GRASS_2,0,0,1 , 0 , 0);

			s.obje_group.create(550 + move_stage_x , main_h(),
				s.obje_group.GRASS_1,0,0,1 , 0 , 0);

			s.obje_group.create(1100 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);



			s.obje_group.create(200 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0,0,1 , 0 , 0);

			s.obje_group.create(600 + move_stage_x , 150f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			s.obje_group.create(1300 + move_stage_x , 100f,
				s.obje_group.CROUD_1,0,0,1 , 0 , 0);

			s.obje_group.create(1800 + move_stage_x , 50f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);


			// Opening from 173 to 247: a top piece 473 tall and a bottom piece 173 tall.
			wall_create(1500 + move_stage_x , 173 , 74 , 0,0);

			s.obje_group.create(1700 + move_stage_x , main_h() , s.obje_group.SAVE_POINT , 0,0 ,1,0,0);

			// The advance equals 1500 + 350.
			move_stage(1850);
		}

		// Ground 0 to 750, then a gap to 850, then 850 to 1450. The second piece ends 450 past the
		// 1000 advance, as in chunk 106.
		if(set_stage == 206){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,750 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(850 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,600 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);


			s.enemy_group.create(300 + move_stage_x , main_h(),
				s.enemy_group.ENEMY_NEEDLE_1 ,
				3,0 ,1 , 0 , 0);

			s.enemy_group.create(760 + move_stage_x , main_h() - 320,
				s.enemy_group.CROUD_FAKE_2,
				0,0,1,0,0);

			n = s.earth_group.create(450 + move_stage_x, -200,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_LOGO_FALL,
				0,200,840,0
				);

			s.obje_group.create(880 + move_stage_x , main_h() - 200,
				s.obje_group.GOAL_POINT,0,0,1 ,0 ,0);

			n = s.earth_group.create(950 + move_stage_x , 300 ,
			 	s.earth_group.TRAP_AREA,
			 	s.earth_group.GOAL_EVENT,0,200,200,0);
				
			s.obje_group.create(50 + move_stage_x , main_h() , s.obje_group.TREE_1 , 0,0,1,0,0);
			s.obje_group.create(150 + move_stage_x , main_h() , s.obje_group.TREE_1 , 0,0,1,0,0);

			s.obje_group.create(300 + move_stage_x , main_h() , s.obje_group.GRASS_1 , 0,0,1,0,0);

			s.obje_group.create(200 + move_stage_x , 130 , s.obje_group.CROUD_1 , 0,0,1,0,0);

			// The GOAL_POINT and its GOAL_EVENT area lie within this advance; the ground continues
			// past it.
			move_stage( 1000);
		}		

		// Ground -50 to 950, with stepped platforms at 300, 600 and 950, each higher than the
		// last. A piece sunk 50 runs 950 to 1200, and the last piece runs 1200 to 1850, equal to
		// the advance.
		if(set_stage == 301){
			n = s.earth_group.create(	-50 + move_stage_x , main_h() ,
									s.earth_group.MAIN_EARTH,0,0,1000 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

		    n= s.earth_group.create(300 + move_stage_x , main_h() -125 , 
									s.earth_group.MAIN_EARTH,0,0,150 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

		    n= s.earth_group.create(600 + move_stage_x , main_h() -200 , 
									s.earth_group.MAIN_EARTH,0,0,200 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

			n= s.earth_group.create(950 + move_stage_x , main_h() -250 , 
									s.earth_group.MAIN_EARTH,0,0,250 , 0 , 2);
			s.earth_group.earth[n].line_set(1 , 1);

			n= s.earth_group.create(950 + move_stage_x , main_h() +50 , 
									s.earth_group.MAIN_EARTH,0,0,250 , 0 , 1);
			s.earth_group.earth[n].line_set(0 , 1);

			n= s.earth_group.create(1200 + move_stage_x , main_h() , 
									s.earth_group.MAIN_EARTH,0,0,650 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);

			n= s.obje_group.create(300 + move_stage_x , 310 ,
			s.obje_group.NEEDLE1 ,
			s.obje_group.TRAP_NEEDLE_1,0 ,0 ,0,0);

			// 150 matches the platform created at the same x with length 150, whose top is at
			// main_h() - 125 = 295. The strip sits 15 below that top.
			s.obje_group.obje1[n].w = 150;

			// Set through the same n, so it must stay right after the create for this strip.
			s.obje_group.obje1[n].priority = 7;


			n= s.obje_group.create(950 + move_stage_x , 435 ,
			s.obje_group.NEEDLE1 ,
			0,0 ,0,0 ,0);

			// 250 matches the sunken piece at the same x (main_h() + 50) with length 250.
			s.obje_group.obje1[n].w = 250;

			s.enemy_group.create(580 + move_stage_x , main_h() ,
				s.enemy_group.ENEMY_1,0,0,1,0,0);

			s.enemy_group.create(850 + move_stage_x , main_h() ,
					s.enemy_group.ENEMY_2,0,0,1,0,0);

			n= s.earth_group.create(
				 	900 + move_stage_x , -100 ,
				 	s.earth_group.TRAP_AREA,
				 	s.earth_group.TRAP_NEEDLE_FALL_2,
				 	0,350,250,0);	
				 	

			n= s.earth_group.create(
				 	1150 + move_stage_x , -100 ,
				 	s.earth_group.TRAP_AREA,
				 	s.earth_group.TRAP_NEEDLE_FALL_3,
				 	0,200,800,0);	


			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.TREE_1,0,0,1 , 0 , 0);
			s.obje_group.create(100 + move_stage_x , main_h(),
				s.obje_group.GRASS_1,0,0,1 , 0 , 0);

			s.obje_group.create(500 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(650 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(1350 + move_stage_x , main_h(),
				s.obje_group.GRASS_1,0,0,1 , 0 , 0);



			s.obje_group.create(50 + move_stage_x , 75f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			s.obje_group.create(450 + move_stage_x , 100f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			s.obje_group.create(1350 + move_stage_x , 75f,
				s.obje_group.CROUD_2,0,0,1 , 0 , 0);

			// Opening from 150 to 330: a top piece 450 tall and a bottom piece 90 tall.
			wall_create(1500 + move_stage_x , 150 , 180 , 0,0);

			s.obje_group.create(1650 + move_stage_x , main_h(), s.obje_group.SAVE_POINT , 0,0,1,0,0);

			// The advance equals 1200 + 650.
			move_stage(1850);
		}

		// Earth pieces, needle strips and trap areas are grouped by x. At 600, TRAP_MOVE_SET_1 is
		// on both an earth piece and a needle strip; at 850, SET_2; at 1150, SET_4. The
		// TRAP_MOVE_SET_MOVE_ areas are placed a little to the right of each. Keep the x values in
		// step when moving one of them.
		if(set_stage == 302){
			n = s.earth_group.create(move_stage_x , main_h() ,
					s.earth_group.MAIN_EARTH ,
					0,0 ,300 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(500 + move_stage_x , main_h() - 50  ,
					s.earth_group.MAIN_EARTH ,
					0,0 ,350 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(850 + move_stage_x , main_h() - 50  ,
					s.earth_group.MAIN_EARTH ,
					s.earth_group.TRAP_MOVE_SET_3 , 0 , 300 , 300 , 1);
			s.earth_group.earth[n].line_set(1 , 1);


			n = s.earth_group.create(
					600 + move_stage_x, -300,
					s.earth_group.MAIN_EARTH,
					s.earth_group.TRAP_MOVE_SET_1,
					0 , 250 ,350 , 0 );
			s.earth_group.earth[n].line_set(1,1);

			n = s.earth_group.create(
					850 + move_stage_x, -300,
					s.earth_group.MAIN_EARTH,
					s.earth_group.TRAP_MOVE_SET_2,
					0 , 250 , 350 , 0);
			s.earth_group.earth[n].line_set(1,1);

			n = s.earth_group.create(
					1150 + move_stage_x, main_h() + 60,
					s.earth_group.MAIN_EARTH,
					s.earth_group.TRAP_MOVE_SET_4,
					0 , 200 , 350 , 0);
			s.earth_group.earth[n].line_set(1,1);


			n = s.earth_group.create(1350 + move_stage_x , main_h() ,
					s.earth_group.MAIN_EARTH ,
					0,0 ,1250 , 0 , 0);
			// Runs 1350 to 2600, which is 100 past the 2500 advance.
			s.earth_group.earth[n].line_set(1 , 0);


			// Reading w as width, the strips at y 40 and 98 run end to end from -50 to 1350. They
			// go -50 to 600, then 600 to 850 and 850 to 1100 on the moving sets, then 1100 to 1200
			// and 1200 to 1350. The chain ends where the wall and the last ground piece start.
			n = s.obje_group.create(move_stage_x - 50, 40f ,
				s.obje_group.NEEDLE1,
				1,1,1,0,0);
			s.obje_group.obje1[n].w = 650;


			n = s.obje_group.create(600 + move_stage_x , 98f ,
				s.obje_group.NEEDLE1,
				s.obje_group.TRAP_MOVE_SET_1,1,1,0,0);
			s.obje_group.obje1[n].w = 250;

			n = s.obje_group.create(850 + move_stage_x , 98f ,
				s.obje_group.NEEDLE1,
				s.obje_group.TRAP_MOVE_SET_2,1,1,0,0);
			s.obje_group.obje1[n].w = 250;

			n = s.obje_group.create(300 + move_stage_x , 445f ,
				s.obje_group.NEEDLE1,
				0,0,0,0,0);
			s.obje_group.obje1[n].w = 200;

			n = s.obje_group.create(1150 + move_stage_x , 445f ,
				s.obje_group.NEEDLE1,
				s.obje_group.TRAP_MOVE_SET_4 ,0,0,0,0);
			s.obje_group.obje1[n].w = 200;


			n = s.obje_group.create(1100 + move_stage_x , 40f ,
				s.obje_group.NEEDLE1,
				1,1,1,0,0);
			s.obje_group.obje1[n].w = 100;

			n = s.obje_group.create(1200 + move_stage_x , 40f ,
				s.obje_group.NEEDLE1,
				1,1,1,0,0);
			s.obje_group.obje1[n].w = 150;

			n = s.earth_group.create(650+ move_stage_x , -100 ,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_MOVE_SET_MOVE_1,
				0,200,0,0
			);

			n = s.earth_group.create(900 + move_stage_x , -100 ,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_MOVE_SET_MOVE_2,
				0,200,0,0
			);

			n = s.earth_group.create(1280 + move_stage_x , -100 ,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_MOVE_SET_MOVE_4,
				0,200,0,0
			);

			s.enemy_group.create(1700 + move_stage_x , 240,
				s.enemy_group.SAVE_POINT_FAKE_1,
				0,0,1,0,0);

			s.enemy_group.create(300 + move_stage_x , main_h(),
					s.enemy_group.ENEMY_2,0,0,1,0,0);
			s.enemy_group.create(570 + move_stage_x , main_h() - 50,
				s.enemy_group.ENEMY_1,0,0,1,0,0);
			
			//セーブポイント
			s.obje_group.create(2380 + move_stage_x , main_h(),
				s.obje_group.SAVE_POINT,0,0,1,0,0);

			//雲
			s.obje_group.create(1750  + move_stage_x , 120 , s.obje_group.CROUD_2 , 0,0,1,0,0);
			s.obje_group.create(2250 + move_stage_x , 90 , s.obje_group.CROUD_2 , 0,0,1,0,0);

			//木
			s.obje_group.create(1800 + move_stage_x , main_h() , s.obje_group.BIG_TREE_1 , 0,0,1,0,0);
			s.obje_group.create(2050 + move_stage_x , main_h() , s.obje_group.BIG_TREE_1 , 0,0,1,0,0);

			//草

			s.obje_group.create(1400 + move_stage_x , main_h() , s.obje_group.WEED_1 , 0,0,1,0,0);
			s.obje_group.create(1800 + move_stage_x , main_h() , s.obje_group.WEED_1 , 0,0,1,0,0);
			s.obje_group.create(1950 + move_stage_x , main_h() , s.obje_group.GRASS_1 , 0,0,1,0,0);
			s.obje_group.create(50 + move_stage_x , main_h() , s.obje_group.GRASS_2 , 0,0,1,0,0);


			n = s.earth_group.create(
				 1800 + move_stage_x , -100 ,
				 s.earth_group.TRAP_AREA,
				 s.earth_group.BG_CHANGE,0,200,0,0);	

			wall_create(1350 + move_stage_x , 50 , 300 , 0,0);

			// The SAVE_POINT at 2380 lies before this advance.
			move_stage(2500);
		}

		// Ground 0 to 400, and a raised PITFALL_1 piece from 550 to 800. Pieces follow at 750,
		// 1130 to 1680 and 1740 to 2140, the last one 50 above ground. The 2200 advance leaves 60
		// past the last piece.
		if(set_stage == 303){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);


			n = s.earth_group.create(550 + move_stage_x , main_h() - 150 ,
				s.earth_group.MAIN_EARTH ,
				s.earth_group.PITFALL_1,0,250 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(750 + move_stage_x , main_h()  ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1130 + move_stage_x , main_h()  ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,550 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1740 + move_stage_x , main_h()  - 50 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,400 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			s.enemy_group.create(1370 + move_stage_x , 160,
				s.enemy_group.SWITCH_1,
				0,0,1,0,0);

			// w1 and w2 are shared by the wall and the OPEN_GATE so that the gate sits exactly at
			// the top-left corner of the wall's opening.
			int w1 = 1650;
			int w2 = 100;

			// Opening from 100 to 340: a top piece 400 tall and a bottom piece 80 tall.
			wall_create(w1 + move_stage_x , w2 , 240 , 0,0);

			s.obje_group.create(w1 + move_stage_x , w2 , s.obje_group.OPEN_GATE , 0,0,0 ,0,0);


			s.enemy_group.create(300 + move_stage_x , main_h(),
				s.enemy_group.ENEMY_NEEDLE_1 ,
				0,0,1,0,0);

			s.obje_group.create(100 + move_stage_x , 120,
				s.obje_group.CROUD_1 , 0,0,1,0,0);

			s.obje_group.create(900 + move_stage_x , 90,
				s.obje_group.CROUD_1 , 0,0,1,0,0);

			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.STONE_1,0,0,1 , 0 , 0);


			s.obje_group.create(820 + move_stage_x , main_h(),
				s.obje_group.GRASS_1,0,0,1 , 0 , 0);

			s.obje_group.create(1200 + move_stage_x , main_h(),
				s.obje_group.TREE_1,0,0,1 , 0 , 0);

			s.obje_group.create(1500 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			n = s.earth_group.create(
				 550 + move_stage_x , -100 ,
				 s.earth_group.TRAP_AREA,
				 s.earth_group.TRAP_CANNON_CREATE_3,
				 0,200,0,0);	

			s.obje_group.create(1750 + move_stage_x , 80,
				s.obje_group.CROUD_2 , 0,0,1,0,0);

			s.obje_group.create(1750 + move_stage_x , main_h() - 50,
				s.obje_group.GRASS_1 , 0,0,1,0,0);

			s.obje_group.create(2000 + move_stage_x , main_h()  - 50,
				s.obje_group.GRASS_1 , 0,0,1,0,0);

			s.obje_group.create(1930 + move_stage_x , main_h() - 50,
				s.obje_group.SAVE_POINT , 0,0,1,0,0);

			// The advance ends 60 past the last ground piece (1740 + 400 = 2140).
			move_stage(2200);
		}

		// Ground 0 to 350, a piece 50 above ground from 550 to 1100, an UP_2 piece from 1150 to
		// 1450, and a piece from 1450 to 1650. Small steps follow at 1750, 1950 and 2350; the last
		// ends at 2450, equal to the advance.
		if(set_stage == 304){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,350 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(550 + move_stage_x , main_h() - 50 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,550 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1150 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				s.earth_group.UP_2,0,300 , 300 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(1450 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,200 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);


			s.enemy_group.create(250 + move_stage_x , main_h(),
					s.enemy_group.ENEMY_1,0,0,1,0,0);

			s.enemy_group.create(750 + move_stage_x , main_h() - 100,
					s.enemy_group.ENEMY_NEEDLE_1,3,0,1,0,0);

			s.enemy_group.create(850 + move_stage_x , main_h() - 100,
					s.enemy_group.ENEMY_NEEDLE_1,3,0,1,0,0);

			s.enemy_group.create(970 + move_stage_x , main_h() - 100,
					s.enemy_group.ENEMY_NEEDLE_1,0,0,1,0,0);

			n = s.obje_group.create(350 + move_stage_x , 450f ,
				s.obje_group.NEEDLE1,
				s.obje_group.TRAP_NEEDLE_4,0,0,0,0);
			// Together with the next strip (550 plus 600), this spans 350 to 1150 at y 450. That
			// is from the end of the first ground piece to the start of the UP_2 piece.
			s.obje_group.obje1[n].w = 200;

			n = s.obje_group.create(550 + move_stage_x , 450f ,
				s.obje_group.NEEDLE1,
				0,0,0,0,0);
			s.obje_group.obje1[n].w = 600;

			n = s.earth_group.create(
				300 + move_stage_x , -100 ,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_NEEDLE_AND_CAT,0,200,0,0);	


			s.obje_group.create(move_stage_x , main_h(),
				s.obje_group.GRASS_3 , 0,0,1,0,0);

			s.obje_group.create(700 + move_stage_x , main_h() - 50,
				s.obje_group.GRASS_1 , 0,0,1,0,0);

			s.obje_group.create(900 + move_stage_x , main_h() - 50,
				s.obje_group.TREE_1 , 0,0,1,0,0);


			s.obje_group.create(100 + move_stage_x , 120,
				s.obje_group.CROUD_1 , 0,0,1,0,0);

			s.obje_group.create(700 + move_stage_x , 80,
				s.obje_group.CROUD_2 , 0,0,1,0,0);

			s.obje_group.create(1200 + move_stage_x , 120,
				s.obje_group.CROUD_1 , 0,0,1,0,0);

			// The opening runs from 270 to 870, far below 420, so w_bottom_h is -450. Only the
			// 570-tall top piece is built.
			wall_create(1450 + move_stage_x , 270 , 600 , 0,0);
			
			n = s.earth_group.create(1750 + move_stage_x , main_h() - 100 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,100 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);		

			n = s.earth_group.create(1950 + move_stage_x , main_h() - 200 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,300 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(2350 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,100 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);


			s.obje_group.create(1600 + move_stage_x , 120,
				s.obje_group.CROUD_2 , 0,0,1,0,0);

			s.obje_group.create(1800 + move_stage_x , 80,
				s.obje_group.CROUD_2 , 0,0,1,0,0);

			s.obje_group.create(1500 + move_stage_x , main_h(),
				s.obje_group.WEED_1 , 0,0,1,0,0);

			s.obje_group.create(2100 + move_stage_x , main_h() - 200,
				s.obje_group.GRASS_1 , 0,0,1,0,0);

			s.obje_group.create(2050 + move_stage_x , main_h()  - 200,
				s.obje_group.SAVE_POINT , 0,0,1,0,0);


			// The advance equals 2350 + 100.
			move_stage(2450);
		}

		// Ground runs end to end: 0 to 300, 300 to 550, and 550 to 1850, the last equal to the
		// advance. A platform spans 900 to 1150, 150 above ground.
		if(set_stage == 305){
			n = s.earth_group.create(move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,300 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			n = s.earth_group.create(300 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,250 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(550 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,1300 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 0);

			n = s.earth_group.create(900 + move_stage_x , main_h() - 150 ,
				s.earth_group.MAIN_EARTH ,
				0,0 ,250 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);


			s.enemy_group.create(130 + move_stage_x , main_h(),
					s.enemy_group.ENEMY_2,0,0,1,0,0);

			s.enemy_group.create(1250 + move_stage_x , 240,
					s.enemy_group.TREE_FAKE_1 , 0,0,1,0,0);

			s.enemy_group.create(1100 + move_stage_x , main_h(),
					s.enemy_group.ENEMY_1,0,0,1,0,0);

			n = s.obje_group.create(325 + move_stage_x , 433,
					s.obje_group.NEEDLE1,
					s.obje_group.TRAP_NEEDLE_2,0,0,0,0);
			// The strip at y 433 runs 325 to 525, across the joins near the second ground piece.
			// TRAP_NEEDLE_MOVE_2 covers the same area, from 300.
			s.obje_group.obje1[n].w = 200;

			s.obje_group.create(380 + move_stage_x , main_h() , s.obje_group.NOTICE , 0,0,1,0,0);

			s.obje_group.create(50 + move_stage_x , main_h(),
				s.obje_group.STONE_1,0,0,1 , 0 , 0);

			s.obje_group.create(1100 + move_stage_x , main_h(),
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(900 + move_stage_x , main_h()-150,
				s.obje_group.WEED_1,0,0,1 , 0 , 0);

			s.obje_group.create(200 + move_stage_x , 120,
				s.obje_group.CROUD_1 , 0,0,1,0,0);

			s.obje_group.create(700 + move_stage_x , 70,
				s.obje_group.CROUD_2 , 0,0,1,0,0);

			s.obje_group.create(1100 + move_stage_x , 90,
				s.obje_group.CROUD_2 , 0,0,1,0,0);

			

			n = s.earth_group.create(
				300 + move_stage_x , -100 ,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_NEEDLE_MOVE_2,0,200,0,0);

			// Opening from 150 to 300: a top piece 450 tall and a bottom piece 120 tall.
			wall_create(1500 + move_stage_x , 150 , 150 , 0,0);

			s.obje_group.create(1700 + move_stage_x , main_h() , s.obje_group.SAVE_POINT , 0,0,1,0,0);

			// The advance equals 550 + 1300.
			move_stage(1850);
		}

		// Ground 0 to 300, a raised PITFALL_1 piece from 300 to 600, then 600 to 1200, equal to
		// the advance. The first strip at y 443 runs under the raised piece. The second strip
		// starts at 1200 and runs 800 past the end of this chunk.
		if(set_stage == 306){
			n = s.earth_group.create(move_stage_x , main_h() ,
					s.earth_group.MAIN_EARTH ,
					0,0 ,300 , 0 , 0);
			s.earth_group.earth[n].line_set(0 , 1);

			
			n = s.earth_group.create(300 + move_stage_x , main_h() - 150 ,
					s.earth_group.MAIN_EARTH ,s.earth_group.PITFALL_1,0 ,300 , 0 , 1);
			s.earth_group.earth[n].line_set(1 , 1);

			n = s.earth_group.create(600 + move_stage_x , main_h() ,
					s.earth_group.MAIN_EARTH ,
					0,0 ,600 , 0 , 0);
			s.earth_group.earth[n].line_set(1 , 1);	
			
			s.enemy_group.create(260 + move_stage_x , main_h(),
					s.enemy_group.ENEMY_NEEDLE_1 ,
					4,0 ,1 , 0 , 0);	
			
			n = s.obje_group.create(300 + move_stage_x , 443,
					s.obje_group.NEEDLE1,
					0,0,0,0,0);
			s.obje_group.obje1[n].w = 300;

			n = s.earth_group.create(
				600 + move_stage_x, -100,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_TREE_FALL,
				0 , 200 , 0 , 0
			);

			s.obje_group.create(1080 + move_stage_x , main_h()-200 , s.obje_group.GOAL_POINT , 0,0,1,0,0);
			
			
			s.obje_group.create(900 + move_stage_x , main_h()  , s.obje_group.GRASS_1 , 0,0,1,0,0);
			s.obje_group.create(50 + move_stage_x , main_h()  , s.obje_group.TREE_1 , 0,0,1,0,0);
			s.obje_group.create(170 + move_stage_x , main_h()  , s.obje_group.WEED_1 , 0,0,1,0,0);
			n = s.earth_group.create(
				820 + move_stage_x, -100,
				s.earth_group.TRAP_AREA,
				s.earth_group.TRAP_NEEDLE_CREATE,
				0 , 200 , 0 , 0
			);
			//雲
			s.obje_group.create(50 + move_stage_x , 120 , s.obje_group.CROUD_1 , 0,0,1,0,0);
			s.obje_group.create(900 + move_stage_x , 80 , s.obje_group.CROUD_2 , 0,0,1,0,0);
			s.obje_group.create(1280 + move_stage_x , 160 , s.obje_group.OVER_LOGO , 0,0,1,0,0);
			n = s.obje_group.create(1200 + move_stage_x , 443,
					s.obje_group.NEEDLE1,
					0,0,0,0,0);
			s.obje_group.obje1[n].w = 800;

			// The advance equals 600 + 600, the end of the last ground piece.
			move_stage(1200);
		}

		// init never produces this id. It lies outside all three background ranges, so it gets no
		// band.
		if(set_stage == 999901){
			n = s.earth_group.create(
				-50 + move_stage_x , main_h() ,
				s.earth_group.MAIN_EARTH,0,0
				,1000 , 0 , 0);
			s.earth_group.earth[n].line_set(0,0);

			s.enemy_group.create(400 + move_stage_x - 100 , 140 , s.enemy_group.THANKYOU_LOGO , 0,0,1,0,0);
			s.obje_group.create(30 + move_stage_x , main_h() , s.obje_group.GRASS_1 , 0,0,1,0,0);
			s.obje_group.create(600 + move_stage_x , main_h() , s.obje_group.GRASS_3 , 0,0,1,0,0);
			// An advance of 0 still increments stage_count, so a following chunk would start at
			// this chunk's x.
			move_stage(0);
		}

		//-------------------------ループ用のbg
		if(set_stage >= 100 && set_stage <= 199){
			// Positions here do not include move_stage_x, so the band always starts near world x
			// 0. Each call with an id from 100 to 199 adds another full set at the same positions.
			for(int i = 0 ; i < 12 ; i ++){
				// Skipping i = 0 leaves eleven pairs. The first BG_MOUNTAIN_1 is at -440 + 1100 =
				// 660, with its BG_MOUNTAIN_2 600 later at 1260; the last pair is at 11660 and
				// 12260.
				if(i >= 1){
					int f_left = - 440;
					int width = 1100;
					// main_h() + 60 is 480, the same value under_h() returns.
					s.obje_group.create(f_left + width * i, main_h() + 60,
						s.obje_group.BG_MOUNTAIN_1 , 0,0,1,0,0);

					s.obje_group.create(f_left + width * i + 600, main_h() + 60,
						s.obje_group.BG_MOUNTAIN_2 , 0,0,1,0,0);
				}
			}
		}

		// Same absolute placement as the 100s band, but with BG_CROUD_1 and BG_CROUD_2 pieces
		// spaced 1000 apart.
		if(set_stage >= 200 && set_stage <= 299){
			for(int i = 0 ; i <= 15 ; i ++){
				if( i >= 0){
					int f_left = 60;
					int width = 1000;

					// BG_CROUD_1 starts at i = 1, giving 15 pieces from 1060 to 15060. BG_CROUD_2
					// is placed for every i, giving 16 pieces from 560 to 15560.
					if( i >= 1){
						s.obje_group.create(f_left + width * i, main_h() + 60,
							s.obje_group.BG_CROUD_1 , 0,0,1,0,0);
					}
					s.obje_group.create(f_left + width * i + 500 , main_h() + 60,
						s.obje_group.BG_CROUD_2 , 0,0,1,0,0);
				}
			}
		}

		// A wider spacing of 1200: BG_CROUD_1 runs from 1260 to 18060 (15 pieces) and
		// BG_MOUNTAIN_1 from 660 to 18660 (16 pieces).
		if(set_stage >= 300 && set_stage <= 399){
			for(int i = 0 ; i <= 15 ; i ++){
				if( i >= 0){
					int f_left = 60;
					int width = 1200;

					if( i >= 1){
						s.obje_group.create(f_left + width * i, main_h() + 60,
							s.obje_group.BG_CROUD_1 , 0,0,1,0,0);
					}
					s.obje_group.create(f_left + width * i + 600, main_h() + 60,
						s.obje_group.BG_MOUNTAIN_1 , 0,0,1,0,0);
				}
			}
		}
	}

	//壁作成（特殊シチュエーション対応ver)
	public void wall_create( int x1 , int space_y_top , int space_h , int special_type, int free1){
		// The same width the hand-built WALL_1 pieces in chunks 203 and 204 use.
		int ana_w = 24;
		// The top piece always starts at -300, so its height is the distance down to the opening;
		// a space_y_top of 80 gives 380.
		int w_top_y = -300;
		int w_top_h = space_y_top - w_top_y;
		// 420 is the ground line, the same value as main_h() but written out, so changing main_h
		// alone does not move wall bottoms. With space_y_top 100 and space_h 200, the bottom piece
		// starts at 300 and is 120 tall.
		int w_bottom_h = 420 - ( space_y_top + space_h );

		s.earth_group.create( 
			x1 , w_top_y,
			s.earth_group.WALL_1,
			0, 0, ana_w, w_top_h, 0
			);

		// When the gap ends below ground level, no lower piece is built; a gap ending exactly at
		// ground level still creates a zero-height piece.
		if(w_bottom_h >= 0){
				s.earth_group.create(
				x1, space_y_top + space_h, 
				s.earth_group.WALL_1, 
				0, 0, ana_w, w_bottom_h, 0
				);
		}
	}

	//ステージ作成後用
	public void move_stage(int move_p){
		// The increment makes the next stage_call read the following id. This must happen inside
		// every chunk branch, or the same entry is read again.
		stage_count ++;
		// Adding the advance here, after the chunk's objects, is why every position inside a
		// branch uses the chunk's own start as 0.
		move_stage_x += move_p;
	}

	//地面の高さをreturn
	public int main_h(){
		// The ground line for most placements. Enemy y values such as 420 and the 420 in
		// wall_create repeat it as literals.
		return 420;
	}

	//地下の高さ
	public int under_h(){
		// 480 equals main_h() + 60, the y the background bands use; chunk 0 places its BG_ pieces
		// here.
		return 480;
	}

	//type 0 なし　1クリア後の星
	public void star_create(int clear_type){
		// i runs from 0 to 50 inclusive, so each call creates 51 stars. Their positions do not
		// include move_stage_x.
		for(int i = 0 ; i <= 50 ; i++){
			// x is m.rand(1200) shifted left by 100, and y is m.rand(360) unshifted. The m.rand(7)
			// result below goes into create's fourth argument.
			int new_point_x = m.rand(1200) - 100;
			int new_point_y = m.rand(360);

			int new_type = m.rand(7);

			int new_star = 
			s.efg.create(new_point_x 
								, new_point_y , s.efg.NIGHT_STAR,
								new_type , 0 , 0 , 0
								);
			// Only the value 1 changes anything: it writes 255 into free[2] of the effect at the
			// index create returned. Any other clear_type leaves the effects as created.
			if(clear_type == 1){
				s.efg.ef[new_star].free[2] = 255;
			}
		}
	}

	/// <summary>
	/// Empty whatever on holds; all of this class's work happens in init and the calls it makes.
	/// </summary>
	public void run(){
		if(on == 1){
		}
	}

	/// <summary>
	/// Draws nothing; the created objects live in the groups reached through s, not in this class.
	/// </summary>
	public void draw(){
		if(on == 1){
		}
	}
}
