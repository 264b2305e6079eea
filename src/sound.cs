/*
 * Manages background music and sound effects through DxLib sound handles. Music lives in the four
 * slots of bgm_box. bgm_load_and_play loads a track into a slot with create type 3 and arms a
 * frame countdown. run starts that slot when the countdown reaches 0, then moves any fade set by
 * bgm_chvol or bgm_fade_out one step per frame. Sound effects are loaded once per slot, by init or
 * on demand; se_play requests one, and run starts it and counts down per-SE waits. set must come
 * before init, and run is called once per frame.
 */
using System;

/** <summary>サウンドを管理するクラス</summary> */
public class Sound : finalSound {

    /** <summary>再生待ちBGMのスロット番号</summary> */
    public int bgm_wait_play_slot = 0;

    /**<summary>BGMが再生されるまでのウエイト</summary>
     * 
     * <remarks>0未満なら再生待ちなし。0以上ならウエイトタイム。</remarks>
     * 
     */
    public int bgm_wait_play_tm;

    /** <summary>BGMの音量</summary> */
    public int bgm_ch_vol_per_max;

    /** <summary>BGMの音量</summary> */
    public int bgm_ch_vol_per;

    /** <summary>BGMの音量変更用スピード</summary> */
    public int bgm_ch_vol = 0;

    /** <summary>BGMの番号</summary> */
    public int bgm_ch_vol_slot = 0;

    /** <summary>再生スロット</summary> */
    public int bgm_play_slot = 0;

    /** <summary>再生可能SE数</summary> */
    public int se_max = sse_max;

    /** <summary>SEの名前</summary> */
    private String[] se_name = new String[sse_max];

    /** <summary>SE格納配列</summary> */
    public int[] se_box = new int[sse_max];

    /** <summary>SEの再生フラグ</summary> */
    private int[] se_box_flag = new int[sse_max];

    /** <summary>SEの再生ウエイト</summary> */
    private int[] se_box_wait = new int[sse_max];

    /** <summary>SEがメモリ上に読み込まれてるかどうか</summary> */
    public int[] sound_load_ok = new int[sse_max];

    /** <summary>SEの起動時の通常音量</summary> */
    private int[] vol = new int[sse_max];

    /** <summary>今何が出力されているか</summary> */
    public int now_play = -1;

    /** <summary>ループフラグ</summary> */
    public int loop_flag = 1;

    /** <summary>ステージBGM格納音楽番号</summary> */
    private int[] story_bgm_num = new int[STAGE_MAX2];

    /** <summary>ステージBGM格納音楽番号（ワープ）</summary> */
    private int[] story_bgm_p_num = new int[STAGE_MAX2];


    /**<summary>αステージ最大値</summary>*/
    public int STAGE_MAX = STAGE_MAX2;

    /** <summary>αステージ最大値の設定用整数値</summary> */
    private static int STAGE_MAX2 = 200;


    /** <summary>BGM最大数</summary> */
    public int bgm_max = sbgm_max;//BGM数

    /** <summary>bgm最大数</summary> */
    private static int sbgm_max = STAGE_MAX2;//BGM数

    /** <summary>SE最大数</summary> */
    private static int sse_max = 30;


    /** <summary>BGM格納配列</summary> */
    public int[] bgm_box = new int[4];

    /** <summary>ステージBGMの各ステージ番号が何Envirなのか</summary> */
    public int[] envir_flag = new int[4];

    /** <summary>再生予約するBGMの番号変数</summary> */
    public int[] load_num = new int[4];//初期化は-1

    private Misc m;

    private MainCanvas g;

    private ImageSave im;

    private Summary s;

    private Input input;


    /// <summary>
    /// Stores the collaborators. It must run before init, se_load or any BGM load, because those
    /// read s (bgm_play, se_play, the volumes and the game data directory) and call m.
    /// </summary>
    public void set(Misc m, MainCanvas g, ImageSave im, Input input, Summary s) {
        this.m = m;
        this.g = g;
        this.im = im;
        this.s = s;
        this.input = input;
    }

    /** <summary>BGM・SEの初期化を行う</summary> */
    public void init() {
        //	BGMの初期化を行なう
        bgm_play_slot = -1;
        // BGM slots are reset to the empty handle -1 only when s.bgm_play is 1; with BGM disabled
        // the four slots keep their old values.
        if (s.bgm_play == 1) {
            for (int i = 0; i < 4; i++) {
                bgm_box[i] = -1;
                envir_flag[i] = 0;
            }
        }
        //SEの初期化を行う
        for (int i = 0; i < se_max; i++) {
            // Every load flag is cleared even with SE disabled, so se_load reloads each slot after
            // a re-init; with SE disabled se_load still does nothing.
            sound_load_ok[i] = 0;
        }
        if (s.se_play == 1) {
            // All names are blanked before any load, so slots that se_load does not name (0, and
            // 22 upward) stay empty and keep handle -1.
            for (int i = 0; i < se_max; i++) {
                se_name[i] = "";
                se_box[i] = -1;
                se_box_wait[i] = -1;
            }
            for (int i = 0; i < se_max; i++) {
                se_load(i);
            }
        }
        bgm_wait_play_slot = 0;
        // A negative timer means no BGM is waiting. The fade state goes back to full volume (100
        // of 100) with no fade running.
        bgm_wait_play_tm = -1;//再生待ちをOFFに
        bgm_ch_vol_per = 100;
        bgm_ch_vol_per_max = 100;
        bgm_ch_vol = 0;
        bgm_ch_vol_slot = 0;
        for (int i = 0; i < 4; i++) {
            load_num[i] = -1;
        }
    }

    /** <summary>ストーリーBGMを取得する</summary> */
    public int story_bgm_num_r(int num)
    {
        // Even and odd numbers alternate between two tables: num 4 reads story_bgm_num[2] and num
        // 5 reads story_bgm_p_num[2], so num runs from 0 to 2*STAGE_MAX2-1, that is 0 to 399.
        int ret = 0;
        if (num % 2 == 0)
        {
            ret = story_bgm_num[num / 2];
        }
        else
        {
            ret = story_bgm_p_num[num / 2];
        }
        return ret;
    }

    /** <summary>SEをメモリに乗せる</summary> */
    public void se_load(int num) {
        String dir = s.gamedata_directry() + "sedata/";
        int i = num;
        // Each slot is loaded at most once between init calls, and only with SE enabled.
        if (s.se_play == 1 && sound_load_ok[i] == 0)//SEが有効だったら
        {
            // Every slot defaults to volume 100; only slot 14 is set lower, to 10, and run later
            // scales this base by s.se_vol.
            vol[i] = 100;//音量の設定
            if (i == 1) {
                se_name[i] = "SE01.ogg";
                vol[i] = 100;
            }
            if (i == 2) {
                se_name[i] = "SE02.ogg";
                vol[i] = 100;
            }
            if (i == 3) {
                se_name[i] = "SE03.ogg";
                vol[i] = 100;
            }
            if (i == 4) {
                se_name[i] = "SE04.ogg";
                vol[i] = 100;
            }
            if (i == 5) {
                se_name[i] = "SE05.ogg";
                vol[i] = 100;
            }
            if (i == 6) {
                se_name[i] = "SE06.ogg";
                vol[i] = 100;
            }
            if (i == 7) {
                se_name[i] = "SE07.ogg";
                vol[i] = 100;
            }
            if (i == 8) {
                se_name[i] = "SE08.ogg";
                vol[i] = 100;
            }
            if (i == 9) {
                se_name[i] = "SE09.ogg";
                vol[i] = 100;
            }
            if (i == 10) {
                se_name[i] = "SE10.ogg";
                vol[i] = 100;
            }
            if (i == 11) {
                se_name[i] = "SE11.ogg";
                vol[i] = 100;
            }
            if (i == 12) {
                se_name[i] = "SE12.ogg";
                vol[i] = 100;
            }
            if (i == 13) {
                se_name[i] = "SE13.ogg";
                vol[i] = 100;
            }
            if (i == 14) {
                se_name[i] = "SE14.ogg";
                vol[i] = 10;
            }
            if (i == 15) {
                se_name[i] = "SE15.ogg";
                vol[i] = 100;
            }
            if (i == 16) {
                se_name[i] = "SE16.ogg";
                vol[i] = 100;
            }
            if (i == 17) {
                se_name[i] = "SE17.ogg";
                vol[i] = 100;
            }
            if (i == 18) {
                se_name[i] = "SE18.ogg";
                vol[i] = 100;
            }
            if (i == 19) {
                se_name[i] = "SE19.ogg";
                vol[i] = 100;
            }
            if (i == 20) {
                se_name[i] = "SE20.ogg";
                vol[i] = 100;
            }
            if (i == 21) {
                se_name[i] = "SE21.ogg";
                vol[i] = 100;
            }
            // The flag is set before loading, so a slot with no file name, or whose load fails, is
            // not tried again until init clears it.
            sound_load_ok[i] = 1;
            if (m.strlength(se_name[i]) >= 1) {
                // se_box keeps the DxLib handle; DxLib returns -1 on a failed load, and play and
                // stop skip -1. The base volume is applied now, and run applies it again, scaled,
                // each time the SE plays.
                se_box[i] = load_sound(dir + se_name[i]);
                change_vol_so(se_box[i], vol[i]);
            }
        }
    }

    /** <summary>BGMを読み込んで再生する</summary> */
    public void bgm_load_and_play(int num, int wait) {
        // Uses slot 0.
        bgm_load_and_play(num, wait, 0);
    }

    /** <summary>BGMを読み込んで再生する（スロット使用バージョン）</summary>
     * 
     * <param name="num">再生するBGM</param>
     * <param name="wait">再生までのウエイト</param>
     * <param name="slot">使うスロット番号</param>
     * 
     */
    public void bgm_load_and_play(int num, int wait, int slot) {
        // The track is loaded into the slot at once, but the start is only timed. A countdown
        // already pending keeps its own slot and time. bgm_play_slot always moves to the new slot,
        // so a later fade-out targets it.
        bgm_load2_streaming(num, slot);
        if (bgm_wait_play_tm < 0) {
            bgm_wait_play_slot = slot;
            bgm_wait_play_tm = wait;
        }
        bgm_play_slot = slot;
    }

    /** <summary>BGMをフェードアウトさせる</summary> */
    public void bgm_fade_out() {
        // Does nothing before any BGM has been loaded, because init sets bgm_play_slot to -1. The
        // default fade takes 40 run calls to reach 0, plus one more to stop.
        if (bgm_play_slot >= 0) {
            bgm_chvol(-1, bgm_play_slot, 40);
        }
    }

    /** <summary>BGMをフェードアウトさせる（フェードアウトタイム指定バージョン）</summary>
     * 
     * <param name="wait">フェードアウトタイム</param>
     * 
     */
    public void bgm_fade_out(int wait) {
        if (bgm_play_slot >= 0) {
            bgm_chvol(-1, bgm_play_slot, wait);
        }
    }

    /** <summary>BGMの音量を変更する（スロット指定）</summary>
     * 
     * <param name="type">type=1フェードイン type=-1フェードアウト</param>
     * <param name="slot">使用するスロット番号</param>
     * <param name="tm">フェード作用時間</param>
     * 
     */
    public void bgm_chvol(int type, int slot, int tm) {
        // Only records the fade; run applies it one step per frame. The level counts from tm down
        // to 0 (type -1) or from 1 up to tm (type 1), and the volume is level/tm of s.bgm_vol. So
        // tm is the fade length in frames, and it must be positive because run divides by it. A
        // fade-in changes volume only; it does not start playback.
        bgm_ch_vol = type;
        bgm_ch_vol_per_max = tm;
        bgm_ch_vol_per = bgm_ch_vol_per_max;
        bgm_ch_vol_slot = slot;

        if (type == 1) {
            bgm_ch_vol_per = 1;
        }
    }

    /** <summary>BGMの名前を取得する</summary> */
    public String bgm_name(int num, int intr0_or_loop1) {
        // Each number maps to an intro file (second argument 0) and a loop file (1); the constants
        // come from the base class. Unknown numbers, and the loop part of MISS_TAKE, GAME_CLEAR
        // and STAGE_CLEAR, give an empty string, which bgm_load2 handles as play-once or no load.
        String name = "";
        if (num == TITLE_1 && intr0_or_loop1 == 0) {//タイトルイントロ
            name = "bgm01i.ogg";
        }
        if (num == TITLE_1 && intr0_or_loop1 == 1) {//タイトルループ
            name = "bgm01l.ogg";
        }
        if (num == STAGE_1 && intr0_or_loop1 == 0) {//お迎えイントロ
            name = "bgm02i.ogg";
        }
        if (num == STAGE_1 && intr0_or_loop1 == 1) {//お迎えループ
            name = "bgm02l.ogg";
        }
        if (num == STAGE_2 && intr0_or_loop1 == 0) {//デートイントロ
            name = "bgm03i.ogg";
        }
        if (num == STAGE_2 && intr0_or_loop1 == 1) {//デートループ
            name = "bgm03l.ogg";
        }
        if (num == STAGE_3 && intr0_or_loop1 == 0) {//カーチェイスイントロ
            name = "bgm04i.ogg";
        }
        if (num == STAGE_3 && intr0_or_loop1 == 1) {//カーチェイスループ
            name = "bgm04l.ogg";
        }
        if (num == MISS_TAKE && intr0_or_loop1 == 0) {//やられたよ・・・
            name = "bgm05i.ogg";
        }
        if (num == MISS_TAKE && intr0_or_loop1 == 1) {
            name = "";
        }
        if (num == GAME_CLEAR && intr0_or_loop1 == 0) {//遊んでくれてありがとう！
            name = "bgm06i.ogg";
        }
        if (num == GAME_CLEAR && intr0_or_loop1 == 1) {
            name = "";
        }
        if (num == STAGE_CLEAR && intr0_or_loop1 == 0)//テストプレイ終了～
        {
            name = "bgm07i.ogg";
        }
        if (num == STAGE_CLEAR && intr0_or_loop1 == 1) {
            name = "";
        }
        return name;
    }

    /** <summary>BGMを読み込む（スロット指定）</summary> 
     * 
     * <param name="num">BGMの番号</param>
     * <param name="slot">使用するスロット</param>
     * 
     */
    public void bgm_load2(int num, int slot) {
        // The slot's old handle is stopped and freed before loading, so reloading a slot does not
        // leave the previous sound playing.
        if (checkSoundMem(bgm_box[slot]) == 1) {
            DxLibDLL.DX.StopSoundMem(bgm_box[slot]);
        }
        DxLibDLL.DX.DeleteSoundMem(bgm_box[slot]);
        if (s.bgm_play == 1) {
            String dir = s.gamedata_directry() + "bgmdata/";
            String file = dir + this.bgm_name(num, 0);//イントロ付きなら拡張子はogg
            String file2 = dir + this.bgm_name(num, 1);//ループ
            // When both intro and loop names exist, LoadSoundMem2 builds one handle that plays the
            // intro and then repeats the loop part, and loop_flag 1 tells bgm_play2 to use loop
            // mode.
            if (m.strlength(this.bgm_name(num, 0)) >= 1 && m.strlength(this.bgm_name(num, 1)) >= 1) {
                bgm_box[slot] = load_sound2(file, file2);
                // The volume is s.bgm_vol clamped to 0–100, so bgm_vol 120 gives 100 and -5 gives
                // 0. Loading also cancels any running fade by setting bgm_ch_vol to 0.
                int vol2 = 100 * s.bgm_vol / 100;
                if (vol2 < 0) {
                    vol2 = 0;
                }
                if (vol2 > 100) {
                    vol2 = 100;
                }
                change_vol_so(bgm_box[slot], vol2);
                this.bgm_ch_vol = 0;
                this.bgm_ch_vol_per = 100;
                loop_flag = 1;
            }
            // With only an intro name, a single file is loaded to play once, so loop_flag becomes
            // 0. loop_flag is one shared field, so the slot loaded last decides how bgm_play2
            // plays any slot.
            if (m.strlength(this.bgm_name(num, 0)) >= 1 && m.strlength(this.bgm_name(num, 1)) <= 0) {
                bgm_box[slot] = load_sound(file);
                int vol2 = 100 * s.bgm_vol / 100;
                m.iover(vol2, 0, 100);
                change_vol_so(bgm_box[slot], vol2);
                this.bgm_ch_vol = 0;
                this.bgm_ch_vol_per = 100;
                loop_flag = 0;
            }
            // now_play is set even when neither name exists and nothing was loaded.
            now_play = num;
        }
        // The requested number is recorded for the slot even when BGM is disabled.
        load_num[slot] = num;
    }

    /** <summary>BGMを読み込む</summary> 
     * 
     * <param name="num">BGMの番号</param>
     * <param name="slot">スロット番号</param>
     * 
     */
    public void bgm_load2_streaming(int num, int slot) {
        // The create type is set to 3 only around this load and then back to 0. BGM handles get
        // type 3, while SEs loaded later by se_load get type 0.
        streaming_play();
        this.bgm_load2(num, slot);
        streaming_play_re();

    }

    /** <summary>BGMを再生する</summary> */
    public void bgm_play2(int slot) {
        // Starting resets the fade state to full volume with no fade running, so a fade left in
        // progress does not carry over into the new track. bgm_ch_vol_per_max is reset here, not
        // in bgm_load2.
        this.bgm_ch_vol_per = 100;
        this.bgm_ch_vol_per_max = 100;
        this.bgm_ch_vol = 0;
        if (loop_flag == 1) {
            // Play type 3 loops, and the last argument 1 starts from the beginning; play uses type
            // 1, which plays once in the background.
            loop(bgm_box[slot]);
        }
        else {
            play(bgm_box[slot]);
        }
    }

    /** <summary>BGMを再生する（スロット指定バージョン）</summary> 
     * 
     * <param name="slot">再生するスロット番号</param>
     * <param name="wait">再生までのウエイト</param>
     * 
     */
    public void bgm_wait_play2(int slot, int wait) {
        // Same rule as bgm_load_and_play: a countdown already running is not replaced.
        if (bgm_wait_play_tm < 0) {
            bgm_wait_play_slot = slot;
            bgm_wait_play_tm = wait;
        }
    }

    /** <summary>BGMをストップさせる</summary> */
    public void bgm_stop() {
        // All four slots are stopped but their handles are kept, so bgm_play2 can start them
        // again. Any pending timed start is cancelled.
        now_play = -1;
        this.bgm_ch_vol_per = 100;
        this.bgm_ch_vol_per_max = 100;
        for (int i = 0; i <= 3; i++) {
            stop(bgm_box[i]);
        }
        if (bgm_wait_play_tm >= 0) {
            bgm_wait_play_tm = -1;
        }
    }

    /** <summary>BGMを指定した番号でメモリ上から削除する</summary> 
     * 
     * <param name="slot">BGMの番号</param>
     * 
     */
    public void bgm_delete(int slot) {
        // Frees the handle and sets that slot's requested number to -1 through s.so.
        if (bgm_box[slot] >= 0) {
            DxLibDLL.DX.DeleteSoundMem(bgm_box[slot]);
            s.so.load_num[slot] = -1;
        }
    }

    /** <summary>SEを再生する</summary> */
    public void se_play(int num) {
        // Out-of-range numbers are ignored. A request only raises a flag, and run plays it on its
        // next pass, so several requests in one frame play once. While se_box_wait[num] is 0 or
        // more, requests are dropped; a slot not yet loaded is loaded here.
        if (num >= 0 && num <= se_max - 1) {
            if (se_box_wait[num] < 0) {
                se_box_flag[num] = 1;
                if (sound_load_ok[num] == 0)//SEがメモリ上に読み込まれてなかったら
                {
                    se_load(num);
                }
            }
        }
    }

    /** <summary>再生中のSEをストップさせる</summary>
     * 
     * <param name="num">SEの番号</param>
     * 
     */
    public void se_cancel(int num) {
        // Stops the sound, clears its wait, and drops any request that run has not played yet.
        stop(se_box[num]);
        se_box_wait[num] = -1;
        se_box_flag[num] = 0;
    }

    /** <summary>SEの再生ウエイトを設定する</summary> */
    public void se_wait(int num, int tm) {
        // Blocks se_play for this SE. run counts the value down by one per frame, and requests are
        // accepted again once it is below 0; for example, tm 2 blocks for three run calls
        // (2→1→0→-1).
        se_box_wait[num] = tm;
    }

    /** <summary>毎フレーム実行する更新処理を記述する</summary> */
    public void run() {
        // Waits are counted down before flags are checked, so a countdown advances even for SEs
        // that are not playing.
        for (int i = 0; i < se_max; i++) {
            if (se_box_wait[i] >= 0) {
                se_box_wait[i]--;
            }
            if (se_box[i] != -1 && se_box_flag[i] != 0) {
                se_box_flag[i] = 0;
                // The base volume is scaled by s.se_vol percent and clamped to 0–100. For slot 14
                // with se_vol 80: 10*80/100 = 8, which change_vol_so turns into 255*8/100 = 20.
                int vol2 = vol[i] * s.se_vol / 100;
                if (vol2 < 0) {
                    vol2 = 0;
                }
                if (vol2 > 100) {
                    vol2 = 100;
                }
                change_vol_so(se_box[i], vol2);
                // play starts from the beginning, so a repeated SE restarts on its one handle.
                play(se_box[i]);
            }
        }
        // When the countdown reaches 0 it starts the slot, then drops to -1 so it fires once. A
        // wait of 3 starts on the fourth run call (3, 2, 1, then 0).
        if (bgm_wait_play_tm >= 0) {
            if (bgm_wait_play_tm == 0) {
                bgm_play2(bgm_wait_play_slot);
            }
            bgm_wait_play_tm--;
        }
        // The fade moves one unit per frame. A fade-in ends at bgm_ch_vol_per_max; a fade-out
        // stops all BGM when the level falls below 0.
        if (bgm_ch_vol != 0)//BGM音量上げor下げが０以外だったら
        {
            if (bgm_ch_vol == 1) {
                bgm_ch_vol_per++;
            }
            if (bgm_ch_vol == -1) {
                bgm_ch_vol_per--;
            }
            if (bgm_ch_vol_per > bgm_ch_vol_per_max) {
                bgm_ch_vol_per = bgm_ch_vol_per_max;
                bgm_ch_vol = 0;
            }
            // Trace with tm 40: the level reaches 0 on the 40th frame (volume 0); on the 41st it
            // becomes -1, is clamped to 0, and bgm_stop runs.
            if (bgm_ch_vol_per < 0) {
                bgm_ch_vol_per = 0;
                bgm_ch_vol = 0;
                bgm_stop();
            }
            int bgm_ch_vol_per2 = bgm_ch_vol_per;
            // During a fade-in the first tenth stays silent: with tm 100, levels 1 to 10 give
            // volume 0 and level 11 is heard. After the fade ends, bgm_ch_vol is 0 and this check
            // is skipped.
            if (bgm_ch_vol == 1 && 100 * bgm_ch_vol_per / bgm_ch_vol_per_max <= 10) {
                bgm_ch_vol_per2 = 0;
            }
            // The volume is level/max of s.bgm_vol. With level 39, max 40 and bgm_vol 80:
            // 100*39*80/100/40 = 78.
            change_vol_so(bgm_box[bgm_ch_vol_slot], 100 * bgm_ch_vol_per2 * s.bgm_vol / 100 / bgm_ch_vol_per_max);
        }
    }

    /** <summary>BGM音量を更新する</summary> */
    public void bgm_vol_update(int slot) {
        // Applies the current fade level again, for example after s.bgm_vol changes;
        // bgm_ch_vol_per_max must not be 0.
        change_vol_so(bgm_box[slot], 100 * bgm_ch_vol_per * s.bgm_vol / 100 / bgm_ch_vol_per_max);
    }

    /** <summary>毎フレーム実行する描画処理を記述する</summary> */
    public void draw() { }

    /** <summary>サウンドを読み込む</summary>
     * 
     * <param name="name">読み込むサウンドのファイル名</param>
     * 
     */
    public int load_sound(String name) {
        return DxLibDLL.DX.LoadSoundMem(name);
    }

    /** <summary>２つのサウンドを読み込む</summary> */
    public int load_sound2(String intro_file, String loop_file) {
        return DxLibDLL.DX.LoadSoundMem2(intro_file, loop_file);
    }

    /** <summary>サウンドを再生する</summary> 
     * <param name="sound">サウンドのID</param>
     */
    public void play(int sound) {
        // -1 is the empty handle used across the class and is skipped. Play type 1 plays once in
        // the background from the start.
        if (sound != -1) {
            DxLibDLL.DX.PlaySoundMem(sound, 1);
        }
    }

    /** <summary>サウンドを再生する２</summary> */
    public void play_continue(int sound) {
        if (sound != -1) {
            // The extra argument 0 keeps the current position instead of rewinding.
            DxLibDLL.DX.PlaySoundMem(sound, 1, 0);
        }
    }

    /** <summary>再生情報取得</summary> */
    public int checkSoundMem(int bgm) {
        return DxLibDLL.DX.CheckSoundMem(bgm);
    }

    /** <summary>BGMをループ再生する</summary> 
     * 
     * <param name="bgm">BGMのID</param>
     * 
     */
    public void loop(int bgm) {
        if (bgm != -1) {
            // Loops from the start; loop2 below loops from the current position.
            DxLibDLL.DX.PlaySoundMem(bgm, 3, 1);
        }
    }

    /** <summary>BGMをループ再生する。２</summary> */
    public void loop2(int bgm) {
        if (bgm != -1) {
            DxLibDLL.DX.PlaySoundMem(bgm, 3, 0);
        }
    }

    /** <summary>指定したBGMを止める</summary> */
    public void stop(int bgm) {
        if (bgm != -1) {
            DxLibDLL.DX.StopSoundMem(bgm);
        }
    }

    /** <summary>指定したBGMの音量を変更する</summary>
     * 
     * <param name="sound">サウンドのID</param>
     * <param name="per">音量</param>
     * 
     */
    public void change_vol_so(int sound, int per) {
        // Maps 0–100 to DxLib's 0–255 and truncates, so 50 gives 127 and 100 gives 255. DxLib
        // takes the volume first and the handle second.
        DxLibDLL.DX.ChangeVolumeSoundMem((int)(255f * per / 100f), sound);
    }

    /** <summary>秒取得（小数点切り捨て）</summary> */
    public int time_check_sample(int slot) {
        // Integer division truncates, so a position of 2999 gives 2.
        return DxLibDLL.DX.GetCurrentPositionSoundMem(bgm_box[slot]) / 1000;
    }

    /** <summary>再生状態取得
     * </summary>
     * <param name="slot"></param>
     * <returns>0:再生されていない\ 　１：再生されている</returns>
     */
    public int check_sound_mem(int slot) {
        return DxLibDLL.DX.CheckSoundMem(bgm_box[slot]);
    }

    /** <summary>現在の再生位置を取得する</summary>
     * 
     * <param name="slot">使用するスロット</param>
     * 
     * <returns>現在の再生位置</returns>
     */
    public int get_sound_current_time(int slot) {
        return DxLibDLL.DX.GetSoundCurrentTime(bgm_box[slot]);
    }

    /** <summary>再生時間を取得する</summary>
     * <param name="slot">使用するスロット</param>
     * <returns>再生時間</returns>
     */
    public int get_sound_total_time(int slot) {
        return DxLibDLL.DX.GetSoundTotalTime(bgm_box[slot]);
    }

    /** <summary>現在の再生位置を設定する</summary>
     * 
     * <param name="slot">使用するスロット</param>
     * <param name="time">再生位置の設定情報</param>
     * 
     * <returns>設定に成功したら０、失敗したらー１</returns>
     */
    public int set_sound_current_time(int slot, int time) {
        // DxLib takes the time first and the handle second.
        return DxLibDLL.DX.SetSoundCurrentTime(time, bgm_box[slot]);
    }

    /** <summary>ストリーミング再生の準備</summary> */
    public void streaming_play() {
        // Must be paired with streaming_play_re, because every sound created while this is set
        // gets type 3.
        DxLibDLL.DX.SetCreateSoundDataType(3);
    }

    /** <summary>ストリーミング再生のお片付け</summary> */
    public void streaming_play_re() {
        DxLibDLL.DX.SetCreateSoundDataType(0);
    }

}
