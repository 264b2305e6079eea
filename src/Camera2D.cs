// ------------------------------------
//
//		カメラクラス
//
// ------------------------------------

public class Camera2D : SetVoid
{
    public float x;
    public float y;
    public float max_x;

    /// <summary>
    /// 初期化
    /// </summary>
    public void init()
    {
        this.x = 0;
        this.y = 0;

        // max_x starts at 999999 and is not read in this class.
        this.max_x = 999999;
    }



    /// <summary>
    /// カメラのx位置を計算、返す
    /// </summary>
    /// <returns></returns>
    public float call_x_positioin()
    {
        // The position is negated so the result works as a draw offset: with x = 100 the method
        // returns -100, and y is handled the same way.
        return -this.x;
    }

    /// <summary>
    /// カメラのy位置を計算、返す
    /// </summary>
    /// <returns></returns>
    public float call_y_positioin()
    {
        return -this.y;
    }

    public void run()
    {
    }
    public void draw()
    {
    }
}
