/// <summary>
/// Runs the title screen through Game and checks what it draws, plays and switches to. Covered here
/// are the demo run, level select and level start, the volume, draw speed and exit buttons, and
/// links opened through xdg-open.
/// </summary>
public class TitleTests {
	[Fact]
	public void Start_draws_the_title_over_the_demo_run_and_plays_its_music() {
		var g = new Game();
		g.Frames(40);
		string look = g.Look();
		foreach(string file in new[] { "logo/title.png", "logo/touch_start.png", "button/exit_button.png", "button/sound.png", "logo/draw.png", "logo/ad.png", "earth/earth1.png" }) {
			Assert.Contains("res/" + file, look);
		}
		Assert.Contains("sound gamedata/bgmdata/bgm01i.ogg+gamedata/bgmdata/bgm01l.ogg volume 204 loop", look);
		// The camera holds the player 200 px to the right of cam.x during the demo.
		Assert.Equal(200, (int)(g.s.player.x - g.s.cam.x));
	}

	[Fact]
	public void Demo_fades_out_past_camera_2000_and_starts_again() {
		var g = new Game();
		g.Frames(2);
		// Setting the player to x 2300 pushes the camera far enough to start a fade. Forty frames
		// later the demo restarts with cam.x back under 400, still in the title state.
		g.s.player.x = 2300;
		g.Frames(30);
		Assert.Contains(Game.Fade + " blend alpha", g.Look());
		g.Frames(40);
		Assert.Equal(0, g.s.title.run_type);
		Assert.True(g.s.cam.x < 400);
		Assert.Equal(g.s.GAMETYPE_TITLE, g.s.gametype);
	}

	[Fact]
	public void Tap_above_420_opens_level_select_48_frames_later() {
		var g = new Game();
		g.Frames(2);
		g.Tap(400, 250);
		Assert.True(g.Played("sedata/SE03.ogg"));
		// Level select opens on the 48th frame after the tap: run_type is still 0 at 44 frames and
		// is 1 after 4 more.
		g.Frames(44);
		Assert.Equal(0, g.s.title.run_type);
		g.Frames(4);
		Assert.Equal(1, g.s.title.run_type);
		Assert.Contains("button/level3.png", g.Look());
	}

	[Fact]
	public void Release_on_each_level_button_fades_out_and_starts_that_level() {
		for(int level = 1; level <= 3; level++) {
			var g = new Game();
			g.Frames(2);
			g.Tap(400, 250);
			g.Frames(70);
			// The level buttons sit 240 px apart at y 332, so level 2 is tapped at 140 + 240 =
			// 380.
			g.Tap(140 + 240 * (level - 1), 332);
			g.Frames(58);
			Assert.Contains(Game.Fade + " blend alpha", g.Look());
			Assert.Equal(g.s.GAMETYPE_TITLE, g.s.gametype);
			g.Frames(2);
			Assert.Equal(g.s.GAMETYPE_MAIN, g.s.gametype);
			Assert.Equal(level, g.s.game_level);
			// Each level loads six stages and the last id is level * 100 + 6, so level 2 ends on
			// stage 206.
			Assert.Equal(level * 100 + 6, g.s.stage_create.stage_num_data[5]);
			Assert.Equal(6, g.s.stage_create.stage_count);
			g.Frames(45);
			string look = g.Look();
			Assert.DoesNotContain(Game.Fade, look);
			Assert.Contains("gamedata/bgmdata/bgm0" + (level + 1) + "i.ogg", look);
			Assert.Contains("button/pause.png", look);
			// The level label is cut from a 48 px-high strip of level.png, so level 3 reads from y
			// 96.
			Assert.Contains("logo/level.png [0," + 48 * (level - 1) + " 240x48]", look);
		}
	}

	[Fact]
	public void Volume_button_cycles_full_mute_half_and_the_music_follows() {
		var g = new Game();
		g.Frames(40);
		int[] bgm = { 0, 40, 80 };
		int[] se = { 0, 50, 100 };
		// Each tap lowers the music by 40 and sound effects by 50, wrapping from 0 back to full.
		// The drawn volume tracks bgm_vol at 2.55 per unit, so 40 becomes 102 and 80 becomes 204.
		int[] shown = { 0, 102, 204 };
		for(int i = 0; i < 3; i++) {
			g.Tap(42, 72);
			Assert.Equal(bgm[i], g.s.bgm_vol);
			Assert.Equal(se[i], g.s.se_vol);
			Assert.Contains("bgm01l.ogg volume " + shown[i] + " loop", g.Look());
		}
	}

	[Fact]
	public void Draw_speed_button_switches_between_every_pass_and_every_second_pass() {
		var g = new Game();
		g.Frames(2);
		g.Tap(750, 140);
		Assert.Equal(2, g.s.draw_count_max);
		g.Tap(750, 140);
		Assert.Equal(1, g.s.draw_count_max);
	}

	[Fact]
	public void Exit_button_escape_and_closing_the_window_end_the_loop() {
		// Each case is a mouse press on the exit button, key 1, or closing the window. strun must
		// return; otherwise the test hangs.
		foreach(string[] end in new[] { new[] { "mouse 748 56", "press" }, new[] { "key 1" }, new[] { "close" } }) {
			var g = new Game();
			g.Frames(2);
			g.Do(end);
			g.mf.strun();
		}
	}

	[Fact]
	public void Bottom_strip_opens_link_1_and_the_homepage_button_link_0_with_the_system_handler() {
		string dir = Directory.CreateTempSubdirectory().FullName;
		// A stub xdg-open is placed first on PATH. It appends each URL it receives to the file
		// opened, and PATH is restored in finally.
		File.WriteAllText(dir + "/xdg-open", "#!/bin/sh\necho \"$1\" >> " + dir + "/opened\n");
		File.SetUnixFileMode(dir + "/xdg-open", UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
		string path = Environment.GetEnvironmentVariable("PATH");
		Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
		try {
			var g = new Game();
			g.Frames(2);
			g.Tap(400, 450);
			g.Tap(40, -340);
			// The loop polls for up to 100 × 50 ms = 5 s until both URLs appear, because the file
			// may be written after Tap returns.
			for(int i = 0; i < 100 && (!File.Exists(dir + "/opened") || File.ReadAllLines(dir + "/opened").Length < 2); i++) {
				Thread.Sleep(50);
			}
			string[] opened = File.ReadAllLines(dir + "/opened");
			Assert.Contains(g.m.url[1], opened);
			Assert.Contains(g.m.url[0], opened);
			g.Frames(60);
			// Sixty frames after the link taps, run_type is still 0, so opening a link does not
			// start level select.
			Assert.Equal(0, g.s.title.run_type);
		} finally {
			Environment.SetEnvironmentVariable("PATH", path);
		}
	}
}
