/*
 * Stores the screen rectangles of buttons in four parallel arrays of x, y, width and height, using
 * each button id directly as the array index. init clears every slot and then fills in the
 * rectangles, and call_x, call_y, call_w and call_h read them back.
 */
namespace MeldaTia
{
    public class ButtonPointMemo : SetVoid
    {

        /// <summary>
        /// Size of each table. Every button id passed to button_create or to a call_ method must be
        /// 0 to 19, or the array access throws.
        /// </summary>
        static int MAX = 20;

        int[] x = new int[MAX];
        int[] y = new int[MAX];
        int[] w = new int[MAX];
        int[] h = new int[MAX];


        /// <summary>
        /// Has no initializer, so it is 0 and its button uses slot 0.
        /// </summary>
        public int GAME_OVER_RETRY;
        public int GAME_OVER_TITLE = 1;

        public int TITLE_LEVEL_1 = 10;

        public int TITLE_LEVEL_2 = 11;

        public int TITLE_LEVEL_3 = 12;

        public int TITLE_EXIT = 13;

        public int TITLE_BACK = 14;

        public int TITLE_HOMEPAGE = 15;

        public int TITLE_VOLUME = 16;

        public int TITLE_DRAW_SET = 17;

        public int TITLE_PAUSE_START = 18;


        public int max()
        {
            return MAX;
        }

        public void init()
        {

            int a;

            for (a = 0; a < max(); a++)
            {
                x[a] = 0;
                y[a] = 0;
                w[a] = 0;
                h[a] = 0;
            }

            button_create(GAME_OVER_RETRY, 100, 200, 100, 100);

            // Creates ids 10, 11 and 12 in a row, 240 pixels apart and each 200 by 64 at y = 300.
            // For example, a = 1 gives id 11 at x = 280 and a = 2 gives id 12 at x = 520.
            for (a = 0; a <= 2; a++)
            {

                button_create(TITLE_LEVEL_1 + a, 40 + (a * 240), 300, 200, 64);
            }

            // TITLE_EXIT and TITLE_BACK get identical rectangles.
            button_create(TITLE_EXIT, 700, 8, 96, 96);

            button_create(TITLE_BACK, 700, 8, 96, 96);

            button_create(TITLE_HOMEPAGE, 6, -364, 72, 72);

            button_create(TITLE_VOLUME, 6, 36, 72, 72);

            button_create(TITLE_PAUSE_START, 6, 6, 96, 96);

            button_create(TITLE_DRAW_SET, 722, 106, 72, 72);

        }


        void button_create(int type, int x1, int y1, int w1, int h1)
        {

            x[type] = x1;
            y[type] = y1;
            w[type] = w1;
            h[type] = h1;

        }

        /// <summary>
        /// Returns 0 for any id in range that init did not fill.
        /// </summary>
        public int call_x(int type)
        {

            return x[type];
        }

        public int call_y(int type)
        {

            return y[type];
        }

        public int call_w(int type)
        {

            return w[type];
        }

        public int call_h(int type)
        {

            return h[type];
        }
    }
}
