/*
 * Holds the shared references m, g, im, input and s for subclasses. The five-argument set fills
 * all five, and the one-argument set replaces only s.
 */
namespace MeldaTia
{
    public class SetVoid
    {

        public Misc m;
        public MainCanvas g;
        public ImageSave im;
        public Input input;
        public Summary s;

        public void set(Misc m, MainCanvas g, ImageSave im, Input input, Summary s)
        {
            this.m = m;
            this.g = g;
            this.im = im;
            this.input = input;
            this.s = s;
        }

        public void set(Summary s)
        {
            this.s = s;
        }

    }
}
