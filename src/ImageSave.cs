// ---------------------------------------------------------
//
//  画像保存クラス (ImageSave.cs)
//
//　　ImageObjectの画像を一括で読み書きします
//
// ---------------------------------------------------------

public class ImageSave
{

    // 画像アドレスデータ類
    public Image[][][] img = new Image[TYPE][][];
    /// <summary>
    /// Load flags per [type][number] slot. 0 means the slot has not been requested yet. 1 means
    /// img_load_part has already handled it, whether or not a file exists for that number.
    /// </summary>
    private int[][] loadmemo = new int[TYPE][];
    private Misc m;
    private MainCanvas g;
    private Summary s;

    // 画像を保存する配列を初期化
    static int TYPE = 5;
    /// <summary>
    /// Slots per type, so every number passed to loadcheck, img_load_part or img_release_part must
    /// be below 32, and the type index must be below TYPE (5).
    /// </summary>
    static int NUMBER_1 = 32;
    /// <summary>
    /// Frames per slot, so a sprite sheet can be cut into at most 10 pieces (columns times rows).
    /// </summary>
    static int NUMBER_2 = 10;

    public ImageSave()
    {
    }

    /// <summary>
    /// Stores the helpers that img_load_part, img_release_part and split_load call. It must run
    /// before any load or release, or those methods throw on the null fields.
    /// </summary>
    public void set(Misc m, MainCanvas g, Summary s)
    {
        this.m = m;
        this.g = g;
        this.s = s;
    }


    /// <summary>
    /// 使用する画像を保存する配列を用意します。
    /// img[][][]の配列を正確な大きさに調整し、新しいImageで埋める形にして初期化を行います。
    /// </summary>
    public void init()
    {
        // loadmemoを初期化	
        for (int i = 0; i < TYPE; i++)
        {
            // Allocates every flag row and every slot, with one Image object per frame, so later
            // code can read and write img_address without null checks. It must run before any
            // load, and running it again replaces all flags and Image objects without releasing
            // their handles, so release loaded slots first.
            loadmemo[i] = new int[NUMBER_1];
        }

        for (int i = 0; i < TYPE; i++)
        {
            for (int i2 = 0; i2 < NUMBER_1; i2++)
            {
                // Every flag starts at 0, so each slot is loaded on its first request.
                loadmemo[i][i2] = 0;
            }
        }

        // 保存する配列を初期化
        for (int i = 0; i < TYPE; i++)
        {
            img[i] = new Image[NUMBER_1][];
        }

        for (int i = 0; i < TYPE; i++)
        {
            for (int i2 = 0; i2 < NUMBER_1; i2++)
            {
                img[i][i2] = new Image[NUMBER_2];
            }
        }

        // 画像アドレスを初期化
        for (int i = 0; i < TYPE; i++)
        {
            for (int i2 = 0; i2 < NUMBER_1; i2++)
            {
                for (int i3 = 0; i3 < NUMBER_2; i3++)
                {
                    // Each frame gets its own Image object, so a release can reset img_address
                    // frame by frame.
                    img[i][i2][i3] = new Image();
                }
            }
        }
    }

    /// <summary>
    /// 画像不具合の対策として、チェック用コードを書いておく。
    /// </summary>
    /// <returns>The loadcheck.</returns>
    /// <param name="num1">Number1.</param>
    /// <param name="num2">Number2.</param>
    /// <param name="num3">Number3.</param>
    public Image loadcheck(int num1, int num2, int num3)
    {
        // Loads the whole slot on first use (later calls stop at the flag check), then returns the
        // requested frame. num3 must be below NUMBER_2; for example, loadcheck(0, 0, 3) returns
        // the fourth of the player sheet's seven frames.
        img_load_part(num1, num2);

        return img[num1][num2][num3];
    }

    public void full_load()
    {
        // Requests all 5 × 32 slots; numbers with no file name only get their flag set.
        for (int i = 0; i < TYPE; i++)
        {
            for (int i2 = 0; i2 < NUMBER_1; i2++)
            {
                img_load_part(i, i2);
            }
        }
    }

    /// <summary>
    /// 引数で指定された画像のみ読み込む
    /// </summary>
    /// <param name="num">Number.</param>
    /// <param name="num2">Number2.</param>
    public void img_load_part(int num, int num2)
    {
        // Only the first call for a slot does any work; after that the slot is skipped until
        // img_release_part resets its flag to 0.
        if (loadmemo[num][num2] == 0)
        {
            // The flag is set before the name lookup, so a number that maps to no file is still
            // marked and is not looked up again.
            loadmemo[num][num2] = 1;

            // The full path is s.res_pass() followed by the relative file name in str3; str2 stays
            // empty.
            string str1 = s.res_pass();
            string str2 = "";
            string str3 = "";

            // Columns and rows the file is cut into; 1 by 1 keeps the image whole in frame 0.
            int sepalate_x = 1;
            int sepalate_y = 1;

            // リソースを扱う
            int type = num;
            int number = num2;

            sepalate_x = 1;
            sepalate_y = 1;
            str3 = "";
            if (type == 0)
            {
                // player.png is cut into 7 columns, which land in frames 0 to 6 of img[0][0].
                if (number == 0) { str3 = "player.png"; sepalate_x = 7; }
                if (number == 1) { str3 = "needle1.png"; }
                if (number == 2) { str3 = "needle2.png"; }

                if (number == 7) { str3 = "earth/lift_1.png"; }

                if (number == 10) { str3 = "earth/earth1.png"; }
                if (number == 11) { str3 = "earth/earth_left.png"; }
                if (number == 12) { str3 = "earth/earth_right.png"; }
                if (number == 13) { str3 = "earth/shadow_r.png"; }
                if (number == 14) { str3 = "earth/shadow_l.png"; }

                if (number == 15) { str3 = "wall/wall1.png"; }
                if (number == 16) { str3 = "wall/wall1u.png"; }
                if (number == 17) { str3 = "wall/wall1d.png"; }

                if (number == 20) { str3 = "bg/bg1.png"; }
                if (number == 21) { str3 = "bg/bg2.png"; }
                if (number == 22) { str3 = "bg/bg3.png"; }
            }

            if (type == 1)
            {
                if (number == 0) { str3 = "gameover.png"; }

                if (number == 8) { str3 = "enemy/cannon_2.png"; }
                if (number == 9) { str3 = "enemy/sweat.png"; }
                if (number == 10) { str3 = "enemy/savebar3.png"; }
                if (number == 11) { str3 = "enemy/fallwall.png"; }
                if (number == 12) { str3 = "enemy/tree1.png"; }
                if (number == 13) { str3 = "enemy/tree2.png"; }
                if (number == 14) { str3 = "enemy/powerup1.png"; }
                if (number == 15) { str3 = "enemy/powerup2.png"; }

                if (number == 16) { str3 = "enemy/enemy01.png"; sepalate_x = 4; }
                if (number == 17) { str3 = "enemy/enemy01d.png"; }
                if (number == 18) { str3 = "enemy/enemy02.png"; sepalate_x = 4; }
                if (number == 19) { str3 = "enemy/enemy02d.png"; }

                if (number == 22) { str3 = "enemy/enemy05.png"; sepalate_x = 4; }
                if (number == 23) { str3 = "enemy/enemy06.png"; sepalate_x = 4; }
                if (number == 24) { str3 = "enemy/enemy07.png"; sepalate_x = 4; }
                if (number == 25) { str3 = "enemy/cannon.png"; }
                if (number == 26) { str3 = "enemy/cannonfire.png"; }
                if (number == 27) { str3 = "enemy/jumpcat.png"; }
                if (number == 28) { str3 = "enemy/megastone.png"; }
                if (number == 29) { str3 = "enemy/switch1.png"; }
                if (number == 30) { str3 = "enemy/switch2.png"; }
                if (number == 31) { str3 = "enemy/cloud_fake.png"; }
            }

            if (type == 2)
            {
                if (number == 1) { str3 = "obje/num01.png"; }
                if (number == 3) { str3 = "obje/num03.png"; }
                if (number == 5) { str3 = "obje/num05.png"; }
                if (number == 6) { str3 = "obje/num06.png"; }
                if (number == 7) { str3 = "obje/num07.png"; }
                if (number == 8) { str3 = "obje/num08.png"; }

                if (number == 10) { str3 = "obje/num10.png"; }
                if (number == 11) { str3 = "obje/num11.png"; }
                if (number == 12) { str3 = "obje/num12.png"; }
                if (number == 13) { str3 = "obje/num13.png"; }


                if (number == 18) { str3 = "obje2/notice.png"; }
                if (number == 19) { str3 = "obje2/closegate.png"; }
                if (number == 20) { str3 = "obje2/savebar1.png"; }
                if (number == 21) { str3 = "obje2/savebar2.png"; }
                if (number == 22) { str3 = "obje2/goalbar1.png"; }
                if (number == 23) { str3 = "obje2/goalbar2.png"; }
                if (number == 24) { str3 = "obje2/opengate.png"; }
                if (number == 25) { str3 = "bgobje/mountain1.png"; }
                if (number == 26) { str3 = "bgobje/mountain2.png"; }

                if (number == 28) { str3 = "bgobje/croud1.png"; }
                if (number == 29) { str3 = "bgobje/croud2.png"; }
            }

            if (type == 3)
            {
                // Cut into 3 rows, so frames 0, 1 and 2 hold the pieces from top to bottom.
                if (number == 0) { str3 = "logo/level.png"; sepalate_y = 3;}
                if (number == 1) { str3 = "logo/level3over.png"; }
                if (number == 2) { str3 = "logo/checkpoint.png"; }
                if (number == 3) { str3 = "logo/stageclear.png"; }
                if (number == 4) { str3 = "logo/title.png"; }
                if (number == 5) { str3 = "logo/touch_start.png"; }
                if (number == 6) { str3 = "logo/thankyou.png"; }

                if (number == 8) { str3 = "logo/allclear.png"; }
                if (number == 9) { str3 = "logo/touch_continue.png"; }

                if (number == 10) { str3 = "logo/developer1.png"; }
                if (number == 11) { str3 = "logo/developer2.png"; }
                if (number == 12) { str3 = "logo/croudtalk.png"; }

                if (number == 13) { str3 = "logo/ad.png"; }


                if (number == 14) { str3 = "logo/draw.png"; sepalate_x = 2; }

                if (number == 15) { str3 = "effect/effect1.png"; sepalate_x = 6; }
                if (number == 16) { str3 = "effect/effect2.png"; sepalate_x = 6; }

                if (number == 21) { str3 = "magic/star1.png"; sepalate_x = 6; }
                if (number == 22) { str3 = "magic/star2.png"; sepalate_x = 6; }
                if (number == 23) { str3 = "magic/star3.png"; sepalate_x = 6; }
                if (number == 24) { str3 = "magic/star4.png"; sepalate_x = 6; }
                if (number == 25) { str3 = "magic/star5.png"; sepalate_x = 6; }
                if (number == 26) { str3 = "magic/star6.png"; sepalate_x = 6; }
                if (number == 27) { str3 = "magic/star7.png"; sepalate_x = 6; }
                if (number == 28) { str3 = "magic/star8.png"; sepalate_x = 6; }
            }

            // ボタンの画像
            if (type == 4)
            {
                if (number == 0) { str3 = "button/level1.png"; }
                if (number == 1) { str3 = "button/level2.png"; }
                if (number == 2) { str3 = "button/level3.png"; }
                if (number == 3) { str3 = "button/retry.png"; }

                // 3 columns become frames 0 to 2 of this slot; pause.png below becomes frames 0
                // and 1.
                if (number == 4) { str3 = "button/sound.png"; sepalate_x = 3; }
                if (number == 5) { str3 = "button/pause.png"; sepalate_x = 2;}

                if (number == 6) { str3 = "button/exit_button.png"; }
                if (number == 7) { str3 = "button/back.png"; }
                if (number == 8) { str3 = "button/homepage.png"; }
            }

            // Numbers not listed for their type leave str3 empty. Nothing is loaded unless
            // m.strlength reports at least one character, and the slot's frames stay as init or
            // the last release left them.
            if (m.strlength(str3) >= 1)
            {
                split_load(str1 + str2 + str3, type, number, 0, sepalate_x, sepalate_y);
            }
        }
    }

    /// <summary>
    /// 引数で指定された画像のみリリース
    /// </summary>
    /// <param name="num">Number.</param>
    public void img_release_part(int num, int num2)
    {
        // Resetting the flag makes the next loadcheck or img_load_part call for this slot load the
        // file again.
        loadmemo[num][num2] = 0;

        for (int i = 0; i < NUMBER_2; i++)
        {
            // Every frame is visited, since a sheet may fill up to NUMBER_2 frames. -1 marks a
            // frame with no handle, so those frames are not passed to g.delete_graph.
            int data = img[num][num2][i].img_address;
            if (data != -1)
            {
                g.delete_graph(data);
            }
            // Setting -1 lets a repeated release skip this frame.
            img[num][num2][i].img_address = -1;
        }
    }

    /// <summary>
    /// 対象の画像を分割する
    /// </summary>
    /// <param name="name">Name.</param>
    void split_load(string name, int type,int number, int type3, int x_num, int y_num)
    {
        // img_load_part only ever calls this with type3 = 0. The image is kept whole when it is 1
        // by 1 or when type3 is 1 or more. Otherwise it is loaded once and cut into x_num × y_num
        // frames, stored row by row from the top left.
        if (m.strlength(name) >= 1)
        {
            // 分割しない場合
            if ((x_num <= 1 && y_num <= 1) || type3 >= 1)
            {
                // The handle of the whole image goes into frame type3, which is frame 0 for every
                // call from img_load_part.
                img[type][number][type3].img_address = g.load_image(name);
            }
            else if (x_num >= 2 || y_num >= 2)
            {
                //分割は常に上書された状態でimg配列に格納する、元データはAddressから除く
                //分割画像の取り扱いは左上から右下にかけてとする

                // 分割していい場合
                if (type3 == 0)
                {
                    // 読み込み
                    // The full sheet's handle is used only as the source for the cuts. It is
                    // passed to g.delete_graph once they are made, so only the pieces stay in img.
                    int sheet_handle = g.load_image(name);

                    // Cuts are made only when all pieces fit in the NUMBER_2 frames; for example,
                    // the star sheets need 6 × 1 = 6 frames.
                    if (((x_num) * (y_num)) <= NUMBER_2)
                    {
                        for (int y = 1; y <= y_num; y++)
                        {
                            for (int x = 1; x <= x_num; x++)
                            {
                                int xsize, ysize;
                                // Reads the sheet's size in pixels through DxLib's GetGraphSize.
                                DxLibDLL.DX.GetGraphSize(sheet_handle, out  xsize, out  ysize);

                                // The frame index is (x - 1) + (y - 1) × columns, so frames run in
                                // row-major order. Offsets and piece sizes use integer division;
                                // for example, a 224-pixel-wide sheet with 7 columns gives
                                // 32-pixel pieces at x = 0, 32, …, 192.
                                img[type][number][x - 1 + (y - 1) * x_num].img_address = g.split_image(sheet_handle, (x - 1) * xsize / x_num, (y - 1) * ysize / y_num, (xsize) / x_num, (ysize) / y_num);
                            }
                        }
                    }
                    //画像分割元は削除する
                    g.delete_graph(sheet_handle);
                }
            }
        }
    }

    public void run()
    {
    }

    public void draw()
    {
    }
}
