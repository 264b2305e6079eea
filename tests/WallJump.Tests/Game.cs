using System.Reflection;
using DxLibDLL;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as Program.Main does and drives it a frame at a time through the DxLib
/// stand-in; MainFrame's private fields are read by reflection.
/// </summary>
public class Game {
	// FadeControl's black cover on the game screen.
	public const string Fade = "DrawBox -80,-80 880,560 color 000000 fill into screen 800x480";

	public MainFrame mf;
	public Summary s;
	public Misc m;
	// What the stand-in printed: the play and stop lines of the sounds.
	public StringWriter log = new StringWriter();

	public Game() {
		Console.SetOut(log);
		DX.DxLib_End();
		DX.ChangeWindowMode(DX.TRUE);
		DX.SetGraphMode(800, 480, 32);
		DX.DxLib_Init();
		DX.SetDrawScreen(DX.DX_SCREEN_BACK);
		mf = new MainFrame();
		s = Field<Summary>("s");
		m = Field<Misc>("m");
	}

	public T Field<T>(string name) {
		return (T)typeof(MainFrame).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mf);
	}

	// One pass of the loop: input, run, draw and flip.
	public void Frames(int n) {
		for(int i = 0; i < n; i++) {
			DX.ProcessMessage();
			mf.run();
			mf.draw();
		}
	}

	// Starts a level the way the title's level buttons do, with the pointer away from the buttons,
	// and runs until the start's 40 frames without input are over.
	public void Level(int level) {
		Frames(1);
		s.title.level_memo = level;
		s.wait_action.waitact(s.wait_action.TITLE_GAME_START);
		Do("mouse 400 300");
		Frames(40);
	}

	public void Do(params string[] commands) {
		foreach(string c in commands) {
			DX.Command(c);
		}
	}

	// A press at (x, y) held for one frame, then released and held up for one frame.
	public void Tap(int x, int y) {
		Do("mouse " + x + " " + y, "press");
		Frames(1);
		Do("release");
		Frames(1);
	}

	public string Look() {
		return DX.Look();
	}

	// True when the sound file was played since the start or the last Forget.
	public bool Played(string file) {
		return log.ToString().Contains("play gamedata/" + file);
	}

	public void Forget() {
		log.GetStringBuilder().Clear();
	}
}
