/*
 * Runs one delayed action. waitactset2 stores an action type and a frame count, run counts down
 * once per call and calls waitact when the count reaches 0, and waitact changes game state
 * according to the type.
 */
namespace MeldaTia
{
    public class WaitAction:SetVoid
    {
        public int waitaction_type;
        public int waitaction_type2;
        public int waitaction_tm;
        public int waitact2_flag;
        public int type2_memo;

        public int CHARACTER_BASE_CALL = 1;
        public int TITLE_RECALL = 10;
        public int TITLE_LEVEL_SELECT = 11;
        public int TITLE_GAME_START = 12;
        public int ENDING_CALL = 13;

        public void init()
        {
            this.waitaction_type = 0;
            this.waitaction_type2 = 0;
            // -1 means nothing is pending.
            this.waitaction_tm = -1;
            this.waitact2_flag = 0;
            this.type2_memo = 0;
        }

        public void run()
        {
            // Counts down until -2 and then stops, firing at 0. For example, waitactset2(type, 2)
            // fires on the third call to run.
            if (waitaction_tm >= -1)
            {
                if (waitaction_tm == 0)
                {
                    // A nonzero waitact2_flag lets the count pass 0 without firing.
                    if (waitact2_flag == 0)
                    {
                        waitact(waitaction_type);
                    }
                }

                waitaction_tm--;
            }


        }

        public void waitactset2(int type, int tm)
        {

            waitaction_type = type;
            waitaction_tm = tm;

        }

        public void waitact(int type)
        {

            m.get_time();

            //タイトル
            if (type == TITLE_RECALL || type == ENDING_CALL)
	        {
		        // TITLE_RECALL and ENDING_CALL share this reset. ENDING_CALL leaves gametype
		        // unchanged and then sets game_level to 9999 in place of this 0.
		        s.game_level = 0;
		        s.efg.init();
                if (type != ENDING_CALL)
                {
                    s.gametype = s.GAMETYPE_TITLE;
                }
                if (type == ENDING_CALL)
                {
                    s.game_level = 9999;
                }
                s.stage_create.save_point_x = 0;

		        s.wjg.game_reset();
                s.player.on = 1;
		        s.cam.x = 0;
		        s.player.x = 400;



                s.title.start_back_flag = 0;

                s.title.run_type = 0;
                 s.title.tm = 0;

                s.fade_control.create(s.fade_control.FADE_WAIT_80, 0, 0, 0);

	        }

            //ステージ選択
            if (type == TITLE_LEVEL_SELECT)
	        {
                    s.title.run_type = 1;
		            s.title.clear_set(0, 8, ImageIndex.ind_UP);
	        }

            //ゲームスタート
            if (type == TITLE_GAME_START)
	        {
		        // Loads the images before game_start runs.
		        im.full_load();
		        s.title.game_start();
	        }


              type2_memo=0;
        }

        public void draw()
        {

        }
    }
}
