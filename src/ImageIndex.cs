/// <summary>
/// Flag values shared by the screens (IND_ON, IND_OFF), and the ind_ values Effect reads: switches,
/// fade directions and the image types it passes to im.loadcheck (0 player sheet, 1 enemies, 3
/// logos, effects and stars).
/// </summary>
public static class ImageIndex {
	public const int IND_ON = 1;
	public const int IND_OFF = 0;

	public const int ind_ON = 1;
	public const int ind_OFF = 0;
	public const int ind_UP = 1;
	public const int ind_DOWN = -1;
	public const int ind_NULL = 0;

	public const int ind_IMG_eff00 = 0;
	public const int ind_IMG_efd00 = 1;
	public const int ind_IMG_eff01 = 3;
}
