using DxLibDLL;

/// <summary>
/// The start: opens the DxLib window in window mode at the 800x480 logical screen, draws to the
/// back screen, runs MainFrame's loop until it ends and closes DxLib.
/// </summary>
public class Program {
	public static void Main() {
		DX.ChangeWindowMode(DX.TRUE);
		DX.SetGraphMode(800, 480, 32);
		if(DX.DxLib_Init() == -1) {
			return;
		}
		DX.SetDrawScreen(DX.DX_SCREEN_BACK);
		MainFrame mf = new MainFrame();
		mf.strun();
		DX.DxLib_End();
	}
}
