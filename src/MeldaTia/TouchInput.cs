using DxLibDLL;

namespace MeldaTia
{
    /// <summary>
    /// The left mouse button as the touch, read once a frame in run. push_check, pull_check and
    /// touch_check answer from that frame's reading, so every caller in a frame gets the same
    /// answer, and all three answer 0 while input_wait is above 0.
    /// </summary>
    public class TouchInput : SetVoid
    {
        public int input_wait;
        public int touch_x;
        public int touch_y;
        public int touch_now;
        public int touch_before;

        public void init()
        {
            input_wait = 0;
            touch_now = 0;
            touch_before = 0;
        }

        public void run()
        {
            if (input_wait > 0)
            {
                input_wait--;
            }
            DX.GetMousePoint(out touch_x, out touch_y);
            touch_before = touch_now;
            touch_now = 0;
            if ((DX.GetMouseInput() & DX.MOUSE_INPUT_LEFT) != 0)
            {
                touch_now = 1;
            }
        }

        // 1 on the frame a touch begins.
        public int push_check()
        {
            if (input_wait <= 0 && touch_now == 1 && touch_before == 0)
            {
                return 1;
            }
            return 0;
        }

        // 1 on the frame a touch ends.
        public int pull_check()
        {
            if (input_wait <= 0 && touch_now == 0 && touch_before == 1)
            {
                return 1;
            }
            return 0;
        }

        public int touch_check()
        {
            if (input_wait <= 0 && touch_now == 1)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Keeps input blocked for at least n frames.
        /// </summary>
        public void wait(int n)
        {
            if (input_wait < n)
            {
                input_wait = n;
            }
        }

        /// <summary>
        /// The pointer in game-screen pixels: the window offset and scale from
        /// s.start_display_meg_create are undone through a percentage of the game screen.
        /// </summary>
        public int touch_x_per2_change()
        {
            float per = 100f * (touch_x - s.move_display_x) / (s.game_display_w * s.move_display_meg);
            return (int)s.gm.x_per_x_change(per);
        }

        public int touch_y_per2_change()
        {
            float per = 100f * (touch_y - s.move_display_y) / (s.game_display_h * s.move_display_meg);
            return (int)s.gm.y_per_y_change(per);
        }

        public void draw()
        {
        }
    }
}
