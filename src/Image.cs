/// <summary>
/// Holds an image handle, -1 until assigned, returned by call().
/// </summary>
public class Image {
	
	//–¼‘O
	
	//‰Šú‰»
	public int img_address = -1;

	//ŒÄ‚Ño‚µ
	public int call() {
		return img_address;
	}
}
