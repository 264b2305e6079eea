using System;
using System.IO;

/// <summary>
/// Shared game state: the settings loaded by init, the screen and level state the screens read and
/// write, the display fit, the data paths, and a reference to every subsystem MainFrame builds.
/// display_w, display_h, font_load and the paths hold their values without init, as MainCanvas
/// keeps its own Summary that is never set or initialized.
/// </summary>
public class Summary {
	public int GAMETYPE_TITLE = 0;
	public int GAMETYPE_MAIN = 1;

	public int gametype;
	public int game_level;
	// 1: the player runs by itself; 0 is the debug test play moved by the arrow keys.
	public int game_start = 1;
	public int game_run_on_off = 1;
	public int tm;
	public int draw_count;
	public int draw_count_max = 1;

	// 0 full (80/100), 1 mute, 2 half (40/50), cycled by the title's volume button.
	public int volume_type;
	public int bgm_vol = 80;
	public int se_vol = 100;
	public int font_load;

	// From settings.csv.
	public int debug_on;
	public int debug_draw;
	public int decision_flag;
	public int bgm_play;
	public int se_play;

	public int game_display_w = 800;
	public int game_display_h = 480;
	public int display_w = 800;
	public int display_h = 480;
	public float move_display_meg = 1;
	public int move_display_x;
	public int move_display_y;

	public Sound so;
	public WaitAction wait_action;
	public FadeControl fade_control;
	public EffectGroup efg;
	public Camera2D cam;
	public TouchInput ti;
	public GameMisc gm;
	public DrawMisc dm;
	public ButtonPointMemo button_point_memo;
	public Player player;
	public StageCreate stage_create;
	public WallJumpGame wjg;
	public EarthGroup earth_group;
	public ObjeGroup obje_group;
	public EnemyGroup enemy_group;
	public Title title;

	private Misc m;
	private MainCanvas g;
	private Input input;

	public void set(Misc m, MainCanvas g, Input input) {
		this.m = m;
		this.g = g;
		this.input = input;
	}

	/// <summary>
	/// Reads settings.csv from the game data folder, one "name,value" a line; link_0 and link_1
	/// go to m.url for url_open.
	/// </summary>
	public void init() {
		foreach(string line in File.ReadAllLines(gamedata_directry() + "settings.csv")) {
			string[] cell = line.Split(',', 2);
			if(cell.Length < 2) {
				continue;
			}
			string name = cell[0].Trim();
			string value = cell[1].Trim();
			if(name == "link_0") { m.url[0] = value; }
			if(name == "link_1") { m.url[1] = value; }
			int num;
			int.TryParse(value, out num);
			if(name == "debug_on") { debug_on = num; }
			if(name == "debug_draw") { debug_draw = num; }
			if(name == "decision_flag") { decision_flag = num; }
			if(name == "bgm_play") { bgm_play = num; }
			if(name == "se_play") { se_play = num; }
		}
	}

	public void run() {
	}

	/// <summary>
	/// Fits the game screen into the window at the largest scale that keeps its shape, centred.
	/// </summary>
	public void start_display_meg_create() {
		move_display_meg = Math.Min(1f * display_w / game_display_w, 1f * display_h / game_display_h);
		move_display_x = (int)((display_w - game_display_w * move_display_meg) / 2);
		move_display_y = (int)((display_h - game_display_h * move_display_meg) / 2);
	}

	public string gamedata_directry() {
		return AppContext.BaseDirectory + "gamedata/";
	}

	public string res_pass() {
		return gamedata_directry() + "res/";
	}

	public string system_pass() {
		return gamedata_directry();
	}
}
