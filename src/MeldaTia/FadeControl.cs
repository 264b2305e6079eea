namespace MeldaTia
{
    /// <summary>
    /// Whole-screen fades: create(length, 1, ..) fades to black over length frames and the screen
    /// stays black until a fade in is created; create(length, 0, ..) fades in from black.
    /// </summary>
    public class FadeControl : SetVoid
    {
        public int FADE_WAIT_40 = 40;
        public int FADE_WAIT_60 = 60;
        public int FADE_WAIT_80 = 80;

        public int fade_tm;
        public int fade_tm_max;
        public int fade_out;

        // A finished fade in: nothing covers the screen.
        public void init()
        {
            fade_tm = 1;
            fade_tm_max = 1;
            fade_out = 0;
        }

        /// <summary>
        /// free1 and free2 are accepted but not used.
        /// </summary>
        public void create(int fade_wait, int out1, int free1, int free2)
        {
            fade_tm = 0;
            fade_tm_max = fade_wait;
            fade_out = out1;
        }

        public void run()
        {
            if (fade_tm < fade_tm_max)
            {
                fade_tm++;
            }
        }

        public void draw()
        {
            int alpha = 255 * fade_tm / fade_tm_max;
            if (fade_out == 0)
            {
                alpha = 255 - alpha;
            }
            if (alpha > 0)
            {
                g.sc0();
                g.setClear(alpha);
                g.drawRect(-80, -80, s.game_display_w + 160, s.game_display_h + 160);
                g.setClearre();
            }
        }
    }
}
