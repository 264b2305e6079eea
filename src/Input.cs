using DxLibDLL;

/// <summary>
/// The keyboard, read once a frame through DxLib. rinput(0, key) is 1 while the key is held and
/// rinput(1, key) only on the frame it went down; keys are DxLib key codes.
/// </summary>
public class Input {
	public int UP = DX.KEY_INPUT_UP;
	public int LEFT = DX.KEY_INPUT_LEFT;
	public int RIGHT = DX.KEY_INPUT_RIGHT;
	public int INPUT_Z = DX.KEY_INPUT_Z;
	public int INPUT_X = DX.KEY_INPUT_X;
	public int INPUT_C = DX.KEY_INPUT_C;

	private byte[] key = new byte[256];
	// Frames each key has been held, 0 when up.
	private int[] key_tm = new int[256];

	private Misc m;
	private MainCanvas g;
	private Summary s;

	public void set(Misc m, MainCanvas g, Summary s) {
		this.m = m;
		this.g = g;
		this.s = s;
	}

	public void init() {
		for(int i = 0; i < 256; i++) {
			key_tm[i] = 0;
		}
	}

	public void run() {
		DX.GetHitKeyStateAll(key);
		for(int i = 0; i < 256; i++) {
			if(key[i] != 0) {
				key_tm[i]++;
			} else {
				key_tm[i] = 0;
			}
		}
	}

	public int rinput(int type, int key1) {
		if(type == 0 && key_tm[key1] >= 1) {
			return 1;
		}
		if(type == 1 && key_tm[key1] == 1) {
			return 1;
		}
		return 0;
	}
}
