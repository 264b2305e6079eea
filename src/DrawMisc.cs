/*
 * Lays out the screen as vertical bands and draws simple figures for the game. call_div_h gives a
 * band's height. call_div_y gives a band's top edge as the sum of the heights above it, so
 * call_div_y(n + 1) = call_div_y(n) + call_div_h(n). block_draw draws a 78 by 78 rectangle in one
 * of nine looks. num_img_draw and wire_draw draw images got from im.loadcheck.
 */
using System;

// ------------------------------------
//
//		DrawClass
//
// ------------------------------------

public class DrawMisc : SetVoid
{

    /// <summary>
    /// Band heights in pixels. divh2 and divh6 are private and never assigned, so they stay 0 and
    /// bands 1 and 5 are empty.
    /// </summary>
    private int divh1 = 60;
    private int divh2;
    private int divh3 = 480;
    private int divh4 = 64; //ステージ	
    private int divh5 = 116; //残機数スペース	
    private int divh6;

    /// <summary>
    /// 初期化
    /// </summary>
    public void init()
    {
    }

    public void run()
    {

    }

    /// <summary>
    /// 到達したかにかかわらず、
    /// エリアデータの描画開始y地点を返す
    /// </summary>
    /// <returns>The div y.</returns>
    /// <param name="num">Number.</param>
    public int call_div_y(int num)
    {
        int result = 0;
        int sub = 0;

        // Example: num 3 gives 0 + 60 + 0 + 480 = 540, and num 4 gives 604. num 5 and num 6 both
        // give 720, and any other num gives 0.
        if ((num == 0))
        {
            result = sub;
        }
        if ((num == 1))
        {
            result = (sub + divh1);
        }
        if ((num == 2))
        {
            result = (sub + divh1 + divh2);
        }
        if ((num == 3))
        {
            result = (sub + divh1 + divh2 + divh3);
        }
        if ((num == 4))
        {
            result = (sub + divh1 + divh2 + divh3 + divh4);
        }
        if ((num == 5))
        {
            result = (sub + divh1 + divh2 + divh3 + divh4 + divh5);
        }

        if ((num == 6))
        {
            result = (sub + divh1 + divh2 + divh3 + divh4 + divh5 + divh6);
        }
        return result;
    }

    /// <summary>
    /// 到達したかにかかわらず、
    /// エリアデータの描画高さを返す
    /// </summary>
    /// <returns>The div h.</returns>
    /// <param name="num">Number.</param>
    public int call_div_h(int num)
    {
        int result = 0;

        // The index is shifted by one from call_div_y: call_div_h(0) is divh1 (60). A num outside
        // 0 to 5 gives 0.
        if ((num == 0))
        {
            result = divh1;
        }
        if ((num == 1))
        {
            result = divh2;
        }
        if ((num == 2))
        {
            result = divh3;
        }
        if ((num == 3))
        {
            result = divh4;
        }
        if ((num == 4))
        {
            result = divh5;
        }
        if ((num == 5))
        {
            result = divh6;
        }

        return result;
    }

    /// <summary>
    /// 箱
    /// </summary>
    /// <param name="dx">The x coordinate.</param>
    /// <param name="dy">The y coordinate.</param>
    /// <param name="type">Type.</param>
    public void block_draw(float dx, float dy, int type)
    {
        int C = 210;

        // Types 1 to 9 each pass their own triple to g.sc, built mostly from C.
        if ((type == 1))
        {
            g.sc(0, 0, C);
        }
        if ((type == 2))
        {
            g.sc(0, C, C);
        }
        if ((type == 3))
        {
            g.sc(0, C, 0);
        }
        if ((type == 4))
        {
            g.sc(C, C, 0);
        }
        if ((type == 5))
        {
            g.sc(C, 128, 0);
        }
        if ((type == 6))
        {
            g.sc(C + 30, 0, C + 30);
        }

        if ((type == 7))
        {
            g.sc(192, 96, C);
        }

        if ((type == 8))
        {
            g.sc(224, 224, 224);
        }


        if ((type == 9))
        {
            g.sc(168, 168, 168);
        }

        // 四角を作る
        if ((type >= 1))
        {
            // Type 0 or below draws nothing. The rectangle starts one pixel right of and below dx,
            // dy and is 78 pixels wide and high.
            g.drawRect((int)dx + 1, (int)dy + 1, 78, 78, 1, 1);
        }
    }

    //***************
    // 数字を画像を使って描画
    //***************
    // 引数 : 
    // 描画開始位置ｘ、ｙ
    // 数字
    // 描く桁数
    // 描画画像の種類
    // 上位の0を描くかどうか
    // 
    public void num_img_draw(int dx, int dy, int num1, int length, int img_type, int draw_0_flag)
    {
        int imgtype1 = 0;
        int imgtype2 = 0;
        int sizex = 0;

        // Only img_type 0 sets the digit slot (type 0, number 28) and the 16-pixel spacing; any
        // other value keeps sizex at 0 and the slot at 0, 0.
        if (img_type == 0)
        {
            imgtype1 = 0;
            imgtype2 = 28;
            sizex = 16;
        }

        for (int i = 0; i < length; i++)
        {
            int pow_length = length - 1 - i;
            // Digit i counted from the left: for num1 = 345 and length 3, i = 0 gives 345 % 1000 /
            // 100 = 3. Digits beyond length are dropped, so 1234 with length 3 shows as 234.
            int num = num1 % m.pow_n(10, pow_length + 1) / m.pow_n(10, pow_length);
            num = m.iover(num, 0, 9);

            // This value is 0 while the position lies left of num1's leading digit. With num1 = 7,
            // length 3 and draw_0_flag 0, only the last digit draws, so 7 appears right-aligned;
            // draw_0_flag 1 draws 007. The last position always draws, so 0 shows as 0.
            int num_div_check = num1 / m.pow_n(10, pow_length);
            if (draw_0_flag == 1)
            {
                if (num_div_check >= 0 || i == length - 1)
                {
                    // Each digit sits sizex pixels right of the previous one, starting 4 pixels
                    // left of dx.
                    g.drawImage2(im.loadcheck(imgtype1, imgtype2, num), -4 + dx + i * sizex, dy, 1);
                }
            }
            else
            {
                if (num_div_check > 0 || i == length - 1)
                {
                    g.drawImage2(im.loadcheck(imgtype1, imgtype2, num), -4 + dx + i * sizex, dy, 1);
                }
            }
        }
    }

    public void wire_draw(int x1, int y1, float th1)
    {
        // Draws frame 0 of slot (0, 10) at x1, y1, passing 1.2f and the angle th1 less 90.
        g.drawImage(im.loadcheck(0, 10, 0), x1, y1, 1.2f, th1 - 90);
    }

}
