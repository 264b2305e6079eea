/*
 * Wraps DxLib drawing calls in one object that holds the current draw color, a horizontal flip
 * flag, a table of font handles and a shake offset. init must run first: it allocates the capture
 * tile grids and creates the default font in slot 0. swing_set starts a shake, and each call to
 * run updates swing_x and swing_y, which most draw methods add to their coordinates. The class
 * also handles screen captures cut into 40-pixel tiles, off-screen render targets, clip areas,
 * blend, brightness and filter modes, and PNG screenshots.
 */
using System;
using DxLibDLL;
using System.Runtime.InteropServices;

namespace MeldaTia
{
    public class MainCanvas
    {
        /// <summary>
        /// Screen size used for culling, the default clip area and screenshots. world_w and world_h
        /// start as copies of these values.
        /// </summary>
        private static int display_w = 800;

        private static int display_h = 480;

        private int color;
        /// <summary>
        /// turn sets this to 1 and turnre sets it to 0. Image methods pass it to DxLib as the
        /// horizontal flip argument, or swap their left and right corners when it is 1.
        /// </summary>
        private int turnflag;

        private int world_w = display_w;

        private int world_h = display_h;

        /// <summary>
        /// Font handles indexed by font type. Slot 0 holds the default font from init, and the str
        /// methods use the slot named by fonttype.
        /// </summary>
        int[] fontbox = new int[124];

        int fonttype;
        public int MAIN_STR = 1;
        public int WINDOW_STR = 2;
        public int WINDOW_STR_2 = 3;
        public int WINDOW_STR_3 = 4;

        /// <summary>
        /// Shake state. swing_wait counts the frames left and is -1 when idle, swing_wait_max keeps
        /// the starting count for the phase, and run writes the pixel offsets into swing_x and
        /// swing_y.
        /// </summary>
        int swing_wait;

        int swing_wait_max;

        int swing_type;

        int swing_power;

        int swing_x;

        int swing_y;


        // カメラの切り取り
        public int cap_image = -1;

        /// <summary>
        /// A 16 by 16 grid of tile handles from Screen_capture_div. cap_image_div2 is a 16 by 12
        /// grid for Screen_capture_div2. init allocates the rows.
        /// </summary>
        public int[][] cap_image_div = new int[16][];

        public int[][] cap_image_div2 = new int[16][];

        public int screencap_flag;

        public string scrcap_dir = "";

        public string scrcap_name = "";

        Misc m = new Misc();
        Summary s = new Summary();


        /// <summary>
        /// Marks the font types setfont_create has already handled, so each one is created at most
        /// once.
        /// </summary>
        int[] fontinitflag = new int[124];

        /// <summary>
        /// If a load returns -1, this stays -1, and the next load_image call gets to record its
        /// handle.
        /// </summary>
        public int first_img_num = -1;

        /// <summary>
        /// The last rectangle given to setdrawarea (x, y, width, height), which setdrawareare2 uses
        /// to restore it.
        /// </summary>
        public int[] memo1 = new int[4];

        /// <summary>
        /// Off-screen target handles from make_draw_img and make_draw_img_large. Each is -1 until
        /// first created.
        /// </summary>
        public int handlememo = -1;

        public int handlememolarge = -1;


        System.Drawing.Text.PrivateFontCollection fontCollection;

        /// <summary>
        /// Win32 GDI call that registers font data held in memory as a font private to this
        /// process.
        /// </summary>
        [DllImport("gdi32.dll")]

        static extern IntPtr AddFontMemResourceEx(
           IntPtr pFileView, uint cjSize, IntPtr pvResrved, IntPtr pNumFonts
        );

        public void init()
        {

            // These rows must exist before Screen_capture_div or Screen_capture_div2 index them.
            for (int a = 0; a < 16; a++)
            {
                cap_image_div[a] = new int[16];
                cap_image_div2[a] = new int[12];
            }

            fonttype = 0;

            // Slot 0 is the fallback font. Face 0 passes a null name, and size and thickness are
            // -1.
            fontbox[0] = createfont(-1, -1, 0, 0);

            // -1 means no shake is running.
            swing_wait = -1;

            swing_wait_max = 1;

            swing_type = 0;

            swing_power = 0;

            swing_x = 0;

            swing_y = 0;

        }


        unsafe void SetPrivateFont()
        {
            fontCollection = new System.Drawing.Text.PrivateFontCollection();

            // Only a = 1 and a = 2 assign a font file under the game data directory. For a = 0,
            // filename1 stays empty.
            for (int a = 0; a <= 2; a++)
            {

                string filename1 = "";

                if (a == 1)
                {
                    filename1 = s.gamedata_directry() + "font/mplus-1c-black.ttf";
                }

                if (a == 2)
                {
                    filename1 = s.gamedata_directry() + "font/mplus-1c-bold.ttf";
                }

                if (m.strlength(filename1) >= 1)
                {

                    byte[] bytes = System.IO.File.ReadAllBytes(filename1);
                    // fixed pins the array so the pointer stays valid during the GDI call, and
                    // count receives the number of fonts added.
                    fixed (byte* pFont = bytes)
                    {
                        int count = 0;
                        AddFontMemResourceEx((IntPtr)pFont, (uint)bytes.Length, IntPtr.Zero, (IntPtr)(&count));

                    }


                }

            }

        }

        public void run()
        {

            // The offsets are cleared on every call, so they last only until the next run unless a
            // shake is still counting down.
            swing_x = 0;

            swing_y = 0;


            // The test comes before the decrement. So swing_set(type, power, 10) shakes for 11
            // calls: the phase goes 18, 36 and so on up to 198, and then swing_wait stays at -1.
            // tm must not be 0 for types 1 and 2, because the phase divides by swing_wait_max.
            if (swing_wait >= 0)
            {

                swing_wait--;

                if (swing_type == 1)
                {

                    // Type 1 passes the same magnitude from m.sin_r through m.rand2 separately for
                    // x and for y. The phase is (swing_wait_max - swing_wait) * 180 /
                    // swing_wait_max, computed in integer arithmetic.
                    swing_x = m.rand2(m.abs((int)(m.sin_r(swing_power, (swing_wait_max - swing_wait) * 180 / swing_wait_max))));
                    swing_y = m.rand2(m.abs((int)(m.sin_r(swing_power, (swing_wait_max - swing_wait) * 180 / swing_wait_max))));

                }

                if (swing_type == 2)
                {

                    // Type 2 moves only vertically.
                    swing_y = (int)(m.sin_r(swing_power, (swing_wait_max - swing_wait) * 180 / swing_wait_max));

                    // Flips the sign whenever swing_wait % 4 is 0 or 1, so the direction changes
                    // every two calls: waits 9 and 8 flip, 7 and 6 keep, 5 and 4 flip. In C#, -1 %
                    // 4 is -1, so the final call also flips.
                    if (swing_wait % 4 <= 1)
                    {

                        swing_y *= -1;

                    }

                }


            }

        }

        //揺れ
        public void swing_set(int type, int power, int tm)
        {

            // Replaces any shake already running and restarts the countdown.
            swing_type = type;

            swing_power = power;

            swing_wait = tm;

            swing_wait_max = tm;

        }

        //180度反転
        public void turn()
        {
            turnflag = 1;
        }

        //180反転を戻す
        public void turnre()
        {
            turnflag = 0;
        }

        //色を決める short
        public void sc(int all)
        {
            setcolor(all);
        }

        //色を決める rgb
        public void sc(int red, int green, int blue)
        {
            setcolor(red, green, blue);
        }

        //色を決める short
        public void setcolor(int all)
        {
            setcolor(all, all, all);
        }

        //色を決める rgb
        public void setcolor(int red, int green, int blue)
        {

            // Each channel is clamped to 0..255 before DX.GetColor, so setcolor(300, -5, 128)
            // stores the color of (255, 0, 128).
            int[] x = new int[3];

            x[0] = red;
            x[1] = green;
            x[2] = blue;

            for (int a = 0; a <= 2; a++)
            {
                if (x[a] < 0) { x[a] = 0; }
                if (x[a] > 255) { x[a] = 255; }
            }

            color = DX.GetColor(x[0], x[1], x[2]);
        }

        //色を真っ黒にする
        public void sc0()
        {
            setcolor(0, 0, 0);
        }

        //色を真っ白にする
        public void sc1()
        {
            setcolor(255, 255, 255);
        }

        //thickness1=太さ(ドット)
        public void drawLine(float x1, float y1, float x2, float y2)
        {
            // Lines, drawTriangle and drawCircle ignore swing_x and swing_y, so they do not move
            // with a shake.
            DX.DrawLine((int)x1, (int)y1, (int)x2, (int)y2, color);
        }

        public void drawLine2(float x1, float y1, float x2, float y2, int thickness1)
        {
            DX.DrawLine((int)x1, (int)y1, (int)x2, (int)y2, color, thickness1);
        }

        public void drawRect(int x, int y, int w, int h)
        {

            x += swing_x;
            y += swing_y;

            // Always filled, and never culled.
            DX.DrawBox(x, y, x + w, y + h, color, 1);
        }

        //四角形を描く
        public int drawRect(int x, int y, int w, int h, int Center, int FillFlag)
        {

            // When Center is set, (x, y) is the rectangle's center: x = 100 with w = 40 draws from
            // 80 to 120.
            if (Center != 0)
            {
                x -= w / 2;
                y -= h / 2;
            }

            int margin = 1;

            int ret1 = 0;

            // Culling uses the unshifted position and a 1-pixel margin around the 800 by 480
            // display. In centered mode the right and bottom tests use x - w and y - h, which is
            // looser. Example: with Center 0, x = -50 and w = 40 give x + w = -10, which is below
            // -1, so nothing is drawn and 0 is returned.
            if (Center == 0)
            {

                if ((x + w >= -margin) && (x <= display_w + margin))
                {

                    if ((y + h >= -margin) && (y <= display_h + margin))
                    {
                        ret1 = 1;
                    }
                }

            }
            else
            {
                if ((x + w >= -margin) && (x - w <= display_w + margin))
                {

                    if ((y + h >= -margin) && (y - h <= display_h + margin))
                    {
                        ret1 = 1;
                    }
                }



            }

            if (ret1 == 1)
            {


                // The shake is applied only after the visibility test.
                x += swing_x;
                y += swing_y;

                DX.DrawBox(x, y, x + w, y + h, color, FillFlag);

            }

            // 1 when the box was drawn, 0 when it was culled.
            return ret1;

        }

        //三角形を描く
        public void drawTriangle(int x1, int y1, int x2, int y2, int x3, int y3, int FillFlag)
        {

            DX.DrawTriangle(x1, y1, x2, y2, x3, y3, color, FillFlag);

        }

        //円を描く
        public void drawCircle(float x, float y, float r, int FillFlag)
        {
            DX.DrawCircle((int)x, (int)y, (int)r, color, FillFlag);
        }

        public void str(string st, float x, float y)
        {

            x += swing_x;
            y += swing_y;

            // Skips text whose shifted y lies outside -30..481. x is not checked.
            if ((y >= -30) && (y <= 481))
            {
                DX.DrawStringToHandle((int)x, (int)y, st, color, fontbox[fonttype]);
            }
        }

        public void str2(string st, float x, float y)
        {

            x += swing_x;
            y += swing_y;

            // Draws the text in black at the four diagonal offsets of plus or minus 1 first, then
            // in the current color on top, which gives a one-pixel dark outline.
            for (int a = -1; a <= 1; a += 2)
            {
                for (int b = -1; b <= 1; b += 2)
                {
                    DX.DrawStringToHandle((int)(x + a), (int)(y + b), st, DxLibDLL.DX.GetColor(0, 0, 0), fontbox[fonttype]);
                }
            }

            DX.DrawStringToHandle((int)x, (int)y, st, color, fontbox[fonttype]);

        }

        /// <summary>
        /// str2 already draws the colored text, and str then draws it once more on top. Each
        /// applies the shake itself, because x and y are passed in unshifted.
        /// </summary>
        public void str4(string st, float x, float y)
        {

            str2(st, x, y);
            str(st, x, y);

        }

        public void setfont_create(int type)
        {

            // Only types 1 and above are created, and of those only MAIN_STR gets a font (size 18,
            // thickness 2, drawtype 3, face 3). Other types keep 0 in fontbox, which setfont
            // treats as having no font. type must be below 124.
            if (fontinitflag[type] == 0)
            {
                if (type >= 1)
                {
                    fontinitflag[type] = 1;

                    if (type == MAIN_STR)
                    {
                        fontbox[type] = createfont(18, 2, 3, 4);
                    }

                }
            }

        }

        public void sf(int fonttype1)
        {
            setfont(fonttype1);
        }

        public void setfont(int fonttype1)
        {
            setfont_create(fonttype1);
            fonttype = fonttype1;

            // When font_load is 0, or the type has no font of its own (only MAIN_STR has one),
            // drawing falls back to the default font in slot 0.
            if (s.font_load == 0 || fontbox[fonttype] == 0)
            {
                fonttype = 0;
            }
        }

        public int createfont(int size, int thick, int drawtype, int fontface)
        {
            // Any fontface outside 0..4 keeps this name.
            string fontname = "monofur";

            if (fontface == 0)
            {
                fontname = null;
            }

            if (fontface == 1)
            {
                fontname = "あずきフォント";
            }

            if (fontface == 2)
            {
                fontname = "M+ 1c black";
            }

            if (fontface == 3)
            {
                fontname = "M+ 1c bold";
            }

            if (fontface == 4)
            {
                fontname = "M+ 1c heavy";
            }

            // drawtype maps to the DxLib font type argument as 0 to 0, 1 to 1, 2 to 3 and 3 to 2.
            // Any other drawtype creates nothing and returns -1.
            if (drawtype == 0)
            {
                return DX.CreateFontToHandle(fontname, size, thick, 0, 0 /* DX_CHARSET_DEFAULT */);
            }

            if (drawtype == 1)
            {

                return DX.CreateFontToHandle(fontname, size, thick, 1, 0 /* DX_CHARSET_DEFAULT */);
            }

            if (drawtype == 2)
            {

                return DX.CreateFontToHandle(fontname, size, thick, 3 /* フチあり */, 0 /* DX_CHARSET_DEFAULT */);
            }

            if (drawtype == 3)
            {

                return DX.CreateFontToHandle(fontname, size, thick, 2, 0 /* DX_CHARSET_DEFAULT */);
            }

            return -1;

        }

        //スクリーンキャプチャをセーブする
        public void screencapture_save()
        {

            // The path is s.system_pass() + "scrcap/" + m.filename_make() + ".png". The directory
            // and file name are kept in the public fields scrcap_dir and scrcap_name.
            string filename1 = "";
            filename1 += s.system_pass();
            filename1 += "scrcap/";

            scrcap_dir = filename1;

            scrcap_name = m.filename_make() + ".png";

            string filename2 = "";
            filename2 += scrcap_dir;
            filename2 += scrcap_name;

            // Saves the 800 by 480 area of the current draw screen, starting at the origin.
            DX.SaveDrawScreenToPNG(0, 0, display_w, display_h, filename2, 1);

        }

        //画像透過色変更
        public void load_image_back_color(int c1, int c2, int c3)
        {

            DX.SetTransColor(c1, c2, c3);

        }
        //画像を読み込む
        public int load_image(string name)
        {

            int ar = DX.LoadGraph(name);

            if (first_img_num == -1)
            {
                first_img_num = ar;
            }

            return ar;
        }

        //画像を読み込む(nullptrになった場合は回避)
        public int load_image2(string name)
        {

            // Builds a full-size derived handle from the loaded image, deletes the loaded handle
            // and returns the derived one.
            int ar = DX.LoadGraph(name);

            int w1;
            int h1;

            DX.GetGraphSize(ar, out w1, out h1);

            int dp = DX.DerivationGraph(0, 0, w1, h1, ar);

            delete_graph(ar);

            return dp;
        }

        //メモリに保存された画像を切り出す
        public int split_image(int img, int x, int y, int w, int h)
        {
            return DX.DerivationGraph(x, y, w, h, img);
        }

        //画像を削除する
        public int delete_graph(int img)
        {

            // Negative handles, including -1 for none, are ignored and return -1.
            if (img >= 0)
            {
                return DX.DeleteGraph(img);
            }

            return -1;
        }

        //画像の存在確認
        public int image_check(Image img)
        {

            int ret1 = 1;

            if (img.call() == -1)
            {
                ret1 = 0;
            }

            return ret1;

        }

        public int drawImage(Image img, int x, int y)
        {

            int w_buf, h_buf;
            DX.GetGraphSize(img.call(), out w_buf, out h_buf);

            int ret1 = 0;

            ret1 = 1;

            if (ret1 == 1)
            {
                // Forwards with scale 1 and angle 0. The overload applies the shake, so it is not
                // added here.
                return drawImage(img, x, y, 1, 0);
            }

            return -1;

        }

        //画像を描く
        public int drawImage(Image img, int x, int y, float large, float angle)
        {


            // DrawRotaGraph treats (x, y) as the image center.
            x += swing_x;
            y += swing_y;

            int w_buf, h_buf;
            DX.GetGraphSize(img.call(), out w_buf, out h_buf);


            int ret1 = 0;

            ret1 = 1;


            if (ret1 == 1)
            {

                // Bilinear filtering is switched on only when the scale is outside 0.99..1.01, and
                // is set back to nearest-neighbor right after the draw, so unscaled images stay
                // sharp.
                if ((large <= 0.99f) || (large >= 1.01f))
                {
                    Anti_aliasing();
                }

                float pi = 3.141592f;

                // angle is in degrees and is negated when converted to radians, so 90 gives about
                // -1.5708.
                int ret2 = DX.DrawRotaGraph(x, y, large, -angle / 360 * pi * 2, img.call(), 1, turnflag);

                if ((large <= 0.99f) || (large >= 1.01f))
                {
                    Anti_aliasing_re();
                }



                return ret2;

            }

            return -1;


        }

        //画像を描く
        public int drawImage4(int img, int x, int y, float large, float angle)
        {


            x += swing_x;
            y += swing_y;

            int w_buf, h_buf;
            DX.GetGraphSize(img, out w_buf, out h_buf);


            float pi = 3.141592f;

            // Unlike drawImage, this leaves the draw mode unchanged whatever the scale.
            int ret2 = DX.DrawRotaGraph(x, y, large, -angle / 360 * pi * 2, img, 1, turnflag);






            return ret2;
        }

        public void drawImage(Image mx, float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {

            // Stretches the image onto the four given corners, with no shake offset and no flip.
            DX.DrawModiGraph((int)x1, (int)y1, (int)x2, (int)y2, (int)x3, (int)y3, (int)x4, (int)y4, mx.call(), 1);

        }

        public void drawImage2(Image mx, float x1, float y1, float w1, float h1)
        {

            // The corners go top-left, top-right, bottom-right, bottom-left, forming an
            // axis-aligned w1 by h1 rectangle.
            drawImage(mx, x1, y1, x1 + w1, y1, x1 + w1, y1 + h1, x1, y1 + h1);

        }

        //画像を描く
        public int drawturnImage(int img, int x, int y)
        {


            x += swing_x;
            y += swing_y;

            int w_buf, h_buf;
            DX.GetGraphSize(img, out w_buf, out h_buf);


            int ret1 = 0;
            int margin = 40;

            // Culling treats (x, y) as the center, with a 40-pixel margin. A 64-pixel-wide image
            // at x = -80 has its right edge at -48, below -40, so -1 is returned and nothing is
            // drawn.
            if (x + w_buf / 2 >= -margin && x - w_buf / 2 <= world_w + margin)
            {

                if (y + h_buf / 2 >= -margin && y - h_buf / 2 <= world_h + margin)
                {
                    ret1 = 1;
                }
            }


            if (ret1 == 1)
            {
                // DrawTurnGraph takes a top-left corner, so half the size is subtracted. The image
                // is always drawn mirrored, whatever turnflag is.
                return DX.DrawTurnGraph(x - (w_buf / 2), y - (h_buf / 2), img, 1);
            }

            return -1;


        }

        //1:1描画のみ
        public int drawImage2(Image img, int x, int y)
        {


            x += swing_x;
            y += swing_y;

            int w_buf, h_buf;
            DX.GetGraphSize(img.call(), out w_buf, out h_buf);


            int ret1 = 0;

            ret1 = 1;

            int ret2 = 0;

            if (ret1 == 1)
            {
                // Draws with (x, y) as the top-left corner and no flip.
                ret2 = DX.DrawGraph(x, y, img.call(), 1);

            }



            return ret2;
        }

        //大きさ指定できる1:1描画
        public int drawImage2(Image img, int x, int y, float large)
        {

            x += swing_x;
            y += swing_y;

            int w_buf, h_buf;
            DX.GetGraphSize(img.call(), out w_buf, out h_buf);



            float pi = 3.141592f;

            if ((large <= 0.99f) || (large >= 1.01f))
            {
                Anti_aliasing();
            }

            // Turns the top-left (x, y) into the center that DrawRotaGraph needs, so the top-left
            // stays fixed at any scale. With w = 100, large = 2 and x = 10, the center is 110 and
            // the image spans 10 to 210.
            int ret1 = DX.DrawRotaGraph((int)(large * w_buf / 2.0f + x), (int)(large * h_buf / 2.0f + y), large, 0 * pi * 2, img.call(), 1, turnflag);


            if ((large <= 0.99f) || (large >= 1.01f))
            {

                Anti_aliasing_re();

            }


            return ret1;



        }

        //float版、大きさ指定できない1:1で描く
        public int drawImage25(int img, float x, float y)
        {


            // Float position, with no shake offset and no flip.
            return DX.DrawGraphF(x, y, img, 1);

        }

        public void draw_Xrad_Image(int img, float x, float y, float large, float rad)
        {

            x += swing_x;
            y += swing_y;

            int w1, h1;

            DX.GetGraphSize(img, out w1, out h1);

            float pict1 = large * w1;

            float pict2 = large * h1;

            // Half the width comes from m.cos_r(pict1 / 2, rad), while the height is the full
            // scaled height. The four corners form a box centered on (x, y).
            int p = (int)x - (int)m.cos_r(pict1 / 2, rad);

            int q = (int)y - (int)pict2 / 2;

            int p2 = (int)x + (int)m.cos_r(pict1 / 2, rad);

            int q2 = (int)y - (int)pict2 / 2;

            int p3 = (int)x + (int)m.cos_r(pict1 / 2, rad);

            int q3 = (int)y + (int)pict2 / 2;

            int p4 = (int)x - (int)m.cos_r(pict1 / 2, rad);

            int q4 = (int)y + (int)pict2 / 2;

            // Bilinear filtering stays on for the whole draw, whatever the scale.
            Anti_aliasing();

            // When flipped, the left and right x values of the top and bottom edges are swapped,
            // so DrawModiGraph draws the image mirrored.
            if (turnflag == 1)
            {
                int buf = 0;

                buf = p;
                p = p2;
                p2 = buf;

                buf = p3;
                p3 = p4;
                p4 = buf;
            }

            DX.DrawModiGraph(p, q, p2, q2, p3, q3, p4, q4, img, 1);

            Anti_aliasing_re();

        }

        public void draw_Xrad_Image(int img, float x, float y, float large, float w_mag, float h_mag)
        {

            x += swing_x;
            y += swing_y;

            int w1, h1;

            DX.GetGraphSize(img, out w1, out h1);

            // Width and height get separate factors. A 100 by 50 image with large 1, w_mag 2 and
            // h_mag 1 at (400, 240) covers x 300..500 and y 215..265.
            float pict1 = large * w1 * w_mag;

            float pict2 = large * h1 * h_mag;

            int p = (int)x - (int)(pict1 / 2.0f);

            int q = (int)y - (int)pict2 / 2;

            int p2 = (int)x + (int)(pict1 / 2.0f);

            int q2 = (int)y - (int)pict2 / 2;

            int p3 = (int)x + (int)(pict1 / 2.0f);

            int q3 = (int)y + (int)pict2 / 2;

            int p4 = (int)x - (int)(pict1 / 2.0f);

            int q4 = (int)y + (int)pict2 / 2;

            Anti_aliasing();

            if (turnflag == 1)
            {
                int buf = 0;

                buf = p;
                p = p2;
                p2 = buf;

                buf = p3;
                p3 = p4;
                p4 = buf;
            }

            DX.DrawModiGraph(p, q, p2, q2, p3, q3, p4, q4, img, 1);

            Anti_aliasing_re();

        }

        public void draw_Xrad_Image2(int img, float x, float y, float large, float w_mag, float h_mag)
        {

            x += swing_x;
            y += swing_y;

            int w1, h1;

            DX.GetGraphSize(img, out w1, out h1);

            float pict1 = large * w1 * w_mag;

            float pict2 = large * h1 * h_mag;

            int p = (int)x - (int)(pict1 / 2.0f);

            // The top edge uses the unscaled half height h1 / 2, while the bottom edge uses the
            // scaled one, so h_mag stretches the image only downward. With h1 = 50, large 1 and
            // h_mag 2, the top is at y - 25 and the bottom at y + 50.
            int q = (int)y - h1 / 2;

            int p2 = (int)x + (int)(pict1 / 2.0f);

            int q2 = (int)y - h1 / 2;

            int p3 = (int)x + (int)(pict1 / 2.0f);

            int q3 = (int)y + (int)pict2 / 2;

            int p4 = (int)x - (int)(pict1 / 2.0f);

            int q4 = (int)y + (int)pict2 / 2;

            Anti_aliasing();

            if (turnflag == 1)
            {
                int buf = 0;

                buf = p;
                p = p2;
                p2 = buf;

                buf = p3;
                p3 = p4;
                p4 = buf;
            }



            DX.DrawModiGraph(p, q, p2, q2, p3, q3, p4, q4, img, 1);

            Anti_aliasing_re();

        }

        public int Image_size_w(Image img)
        {

            int w1 = 0;
            int h1 = 0;
            // Reads img.img_address directly instead of going through call().
            DX.GetGraphSize(img.img_address, out w1, out h1);

            return w1;
        }

        public int Image_size_h(Image img)
        {

            int w1 = 0;
            int h1 = 0;
            DX.GetGraphSize(img.img_address, out w1, out h1);

            return h1;

        }

        //描画できる大きさの場合だけ切り出し画像を描く
        public void drawrectImage(Image img, int x, int y, int x2, int y2, int w2, int h2)
        {

            x += swing_x;
            y += swing_y;

            int w1, h1;
            DX.GetGraphSize(img.call(), out w1, out h1);


            int ret1 = 0;
            // Culling treats (x, y) as a center with a wide 1280-pixel margin, while the draw
            // itself uses (x, y) as the top-left corner.
            int margin = 1280;

            if (x + w1 / 2 >= -margin && x - w1 / 2 <= world_w + margin)
            {

                if (y + h1 / 2 >= -margin && y - h1 / 2 <= world_h + margin)
                {
                    ret1 = 1;
                }
            }

            // Width and height pass through m.iover with bounds 0 and 9999 before drawing.
            w2 = m.iover(w2, 0, 9999);

            h2 = m.iover(h2, 0, 9999);


            if (ret1 == 1)
            {

                // Copies the w2 by h2 piece at (x2, y2) of the source to (x, y), mirrored when
                // turnflag is nonzero.
                DX.DrawRectGraph(x, y, x2, y2, w2, h2, img.call(), 1, turnflag);

            }
        }

        public int img_check(int image)
        {
            int ret1 = 0;

            if (image != -1)
            {
                ret1 = 1;
            }

            return ret1;
        }

        public void setdrawarea(int x1, int y1, int w1, int h1)
        {

            // Records the clip rectangle before applying it, so setdrawareare2 can restore it
            // after setdrawareare or setdrawarea2 has changed the clip.
            memo1[0] = x1;
            memo1[1] = y1;
            memo1[2] = w1;
            memo1[3] = h1;

            DX.SetDrawArea(x1, y1, x1 + w1, y1 + h1);


        }

        public void setdrawareare()
        {

            // Sets the clip back to the whole 800 by 480 display.
            DX.SetDrawArea(0, 0, display_w, display_h);

        }

        public void setdrawarea2(int x1, int y1, int w1, int h1)
        {
            // Sets a clip without recording it in memo1, so setdrawareare2 returns to the last
            // recorded area afterwards.
            DX.SetDrawArea(x1, y1, x1 + w1, y1 + h1);
        }

        public void setdrawareare2()
        {

            setdrawarea(memo1[0], memo1[1], memo1[2], memo1[3]);

        }

        public void setClear(int x)
        {
            // x is the opacity, from 0 to 255.
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, x);
        }

        public void setClearre()
        {
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_ALPHA, 255);
        }

        public void setBright(int x1)
        {

            setBright(x1, x1, x1);

        }

        public void setBright(int x1, int x2, int x3)
        {
            DX.SetDrawBright(x1, x2, x3);
        }

        public void setBrightre()
        {

            setBright(255, 255, 255);

        }

        public void Anti_aliasing()
        {
            // Bilinear filtering for scaled or distorted draws. Anti_aliasing_re returns to
            // nearest-neighbor.
            DX.SetDrawMode(DX.DX_DRAWMODE_BILINEAR);
        }

        public void Anti_aliasing_re()
        {
            DX.SetDrawMode(DX.DX_DRAWMODE_NEAREST);
        }

        //ゲーム画面をキャプチャ
        public void Screen_capture()
        {

            // The previous capture is freed before a new one is made, so only one capture handle
            // is held at a time.
            if (cap_image != -1)
            {
                delete_graph(cap_image);
            }
            // Uses s.display_w and s.display_h rather than this class's own size fields.
            cap_image = DX.MakeGraph(s.display_w, s.display_h);
            DX.GetDrawScreenGraph(0, 0, s.display_w, s.display_h, cap_image);

        }

        public void Screen_capture_div()
        {

            // Tile [x][y] is the 40 by 40 square at (x * 40, y * 40), so the 16 by 16 grid covers
            // 640 by 640 from the top-left. Screen_capture must run first, because the tiles are
            // cut from cap_image.
            int div1 = (40);

            for (int x = 0; x < 16; x++)
            {

                for (int y = 0; y < 16; y++)
                {

                    // Releases the old tile before replacing it.
                    if (cap_image_div[x][y] != -1)
                    {
                        delete_graph(cap_image_div[x][y]);
                    }

                    cap_image_div[x][y] = DX.DerivationGraph(x * div1, y * div1, div1, div1, cap_image);
                }

            }

            // The source is deleted and forgotten, so the next Screen_capture does not delete it
            // again.
            delete_graph(cap_image);
            cap_image = -1;

        }

        public void Screen_capture_div2()
        {

            // Works like Screen_capture_div but with 12 rows, covering 640 by 480.
            int div1 = (40);

            for (int x = 0; x < 16; x++)
            {

                for (int y = 0; y < 12; y++)
                {

                    if (cap_image_div2[x][y] != -1)
                    {
                        delete_graph(cap_image_div2[x][y]);
                    }

                    cap_image_div2[x][y] = DX.DerivationGraph(x * div1, y * div1, div1, div1, cap_image);
                }

            }

            delete_graph(cap_image);
            cap_image = -1;

        }

        //幅と高さを指定して書き込み先のスクリーンをつくる
        public void make_draw_img(int w, int h, int alpha)
        {

            // A nonzero alpha creates the screen with an alpha channel.
            int buf = 1;

            if (alpha == 0)
            {
                buf = 0;
            }

            // Sends all later drawing to the new screen until make_draw_img_re restores the back
            // buffer. make_draw_img_del frees the screen after use.
            handlememo = DX.MakeScreen(w, h, buf);
            DX.SetDrawScreen(handlememo);

        }

        //書き込み先を元に戻す
        public int make_draw_img_re()
        {

            // Returns the handle so the caller can draw the finished screen as an image.
            DX.SetDrawScreen(DX.DX_SCREEN_BACK);

            return handlememo;

        }

        //メモリを開放(画像を削除した後に行う)
        public void make_draw_img_del()
        {

            if (handlememo != -1)
            {
                delete_graph(handlememo);
            }

        }

        public void setblend(int type, int per)
        {

            // Types 1 to 5 choose the ALPHA, ADD, SUB, MULA and INVSRC modes. Any other type means
            // no blending, and per is passed to DxLib as the blend parameter.
            int setmode = DX.DX_BLENDMODE_NOBLEND;

            if (type == 1)
            {
                setmode = DX.DX_BLENDMODE_ALPHA;
            }

            if (type == 2)
            {
                setmode = DX.DX_BLENDMODE_ADD;
            }

            if (type == 3)
            {
                setmode = DX.DX_BLENDMODE_SUB;
            }

            if (type == 4)
            {
                setmode = DX.DX_BLENDMODE_MULA;
            }

            if (type == 5)
            {
                setmode = DX.DX_BLENDMODE_INVSRC;
            }

            DX.SetDrawBlendMode(setmode, per);

        }

        public void setblendre()
        {
            DX.SetDrawBlendMode(DX.DX_BLENDMODE_NOBLEND, 255);
        }

        public int graphfilter(int img, int type)
        {

            // Applies the mono filter to img in place whatever type is, and returns the same
            // handle.
            DX.GraphFilter(img, DX.DX_GRAPH_FILTER_MONO);


            return img;
        }

        public void graphfilter_re(int img)
        {

            // Applies the same mono filter as graphfilter.
            DX.GraphFilter(img, DX.DX_GRAPH_FILTER_MONO);

        }


        //画面のキャプチャセット
        public void screencapture()
        {

            // Only sets a flag; nothing reads screencap_flag.
            screencap_flag = 1;

        }

        ///画像書き込み先の作成

        //幅と高さを指定して書き込み先のスクリーンをつくる
        public void make_draw_img_large(int w, int h)
        {

            // Like make_draw_img, but always without an alpha channel, and tracked in
            // handlememolarge.
            handlememolarge = DX.MakeScreen(w, h, 0);
            DX.SetDrawScreen(handlememolarge);

        }

        //書き込み先を元に戻す
        public int make_draw_img_re_large()
        {

            DX.SetDrawScreen(DX.DX_SCREEN_BACK);

            return handlememolarge;

        }

        //メモリを開放(画像を削除した後に行う)
        public void make_draw_img_del_large()
        {

            if (handlememolarge != -1)
            {
                delete_graph(handlememolarge);
            }

        }

    }
}
