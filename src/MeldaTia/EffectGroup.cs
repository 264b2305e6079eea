/*
 * Defines effect type codes and keeps a fixed pool of 256 Effect objects that are reused instead
 * of allocated per effect. Once set has supplied the shared references, init allocates the pool on
 * its first call and resets every slot on each call. create claims the first inactive slot, run
 * and draw act only on active slots, and all_delete deactivates all of them.
 */
namespace MeldaTia
{
    /// <summary>
    /// Holds integer effect type codes as instance fields, which EffectGroup inherits.
    /// </summary>
    public class EffectGroupFinal : SetVoid
    {
        public int CLEAR_STAR_3 = 1138;

        public int WIRE_STAR = 2000;
        public int FAKE_ENEMY_01 = 3001;
        public int FAKE_ENEMY_02 = 3002;

        public int CANNON_FIRE = 5002;

        public int TREE_STAR = 5012;

        public int PLAYER_DEFEAT = 5022;

        public int PLAYER_STAR = 5023;

        public int NIGHT_STAR = 5025;

        public int JUMP_STAR = 5027;

        public int CHECK_POINT = 5030;

        public int STAGE_CLEAR = 5040;
    }

    public class EffectGroup : EffectGroupFinal
    {

        

        /// <summary>
        /// Every entry stays null until the first init, so create, run, draw, num_check and
        /// all_delete all need init to have run.
        /// </summary>
        public Effect[] ef = new Effect[MAX2];

        /// <summary>
        /// Set to 1 by the first init, so later calls reuse the existing Effect objects instead of
        /// allocating new ones.
        /// </summary>
        public int initflag;

        public int max()
        {
            return MAX2;
        }

        public void init()
        {

            if (initflag == 0)
            {
                initflag = 1;

                for (var a = 0; a < max(); a++)
                {

                    ef[a] = new Effect();
                    // Each Effect gets the group's shared references, so set must be called on the
                    // group before init.
                    ef[a].set(m, g, im, input, s);
                    ef[a].init();
                }

            }

            // Runs on every call, the first one included, so every slot is reset even right after
            // it was allocated.
            for (var a = 0; a < max(); a++)
            {

                ef[a].init();

            }

        }

        public int num_check()
        {

            var count1 = 0;
            for (var a = 0; a < max(); a++)
            {
                if (ef[a].on != 0)
                {
                    count1++;
                }
            }
            return count1;
        }

        public int create(float x, float y, int type, int type2, int type3, int free1, int free2)
        {

            int num1 = num_check();

            var ret1 = 0;

            // Passing this count check means at least one slot has on == 0, so the loop always
            // reaches break. When all 256 slots are active, nothing is created and 0 is returned,
            // which is the same value as a real slot 0.
            if (num1 <= max() - 1)
            {

                for (var a = 0; a < max(); a++)
                {
                    ret1 = a;
                    if (ef[ret1].on == 0)
                    {
                        ef[ret1].init();
                        ef[ret1].on = 1;
                        ef[ret1].x = x;
                        ef[ret1].y = y;
                        ef[ret1].type = type;
                        ef[ret1].type2 = type2;
                        ef[ret1].type3 = type3;
                        // Gives the effect its own slot index.
                        ef[ret1].num = ret1;
                        ef[ret1].create();

                        break;
                    }
                }
            }

            return ret1;
        }

        /// <summary>
        /// Only clears the on flags. create calls init again on each slot it reuses.
        /// </summary>
        public void all_delete()
        {

            for (var a = 0; a < max(); a++)
            {
                if (ef[a].on != 0)
                {
                    ef[a].on = 0;
                }
            }
        }

        public void run()
        {

            for (var a = 0; a < max(); a++)
            {
                if (ef[a].on != 0)
                {
                    ef[a].run();
                }
            }
        }

        /// <summary>
        /// A priority of 98 or less draws only the active effects with exactly that priority, in
        /// slot order. Any value of 99 or more draws every active effect whatever its priority, so
        /// draw(3) skips an active effect with priority 5 but draw(99) draws it.
        /// </summary>
        public void draw(int priority)
        {

            if (priority <= 98)
            {
                for (var a = 0; a < max(); a++)
                {
                    if ((ef[a].on != 0) && ef[a].priority == priority)
                    {
                        ef[a].draw();
                    }
                }
            }
            else
            {
                for (var a = 0; a < max(); a++)
                {
                    if (ef[a].on != 0)
                    {
                        ef[a].draw();
                    }
                }
            }
        }

        /// <summary>
        /// Because it is static, it is set before the instance initializer of ef sizes the array,
        /// even though it is declared below it.
        /// </summary>
        public static int MAX2 = 256;
    }
}
