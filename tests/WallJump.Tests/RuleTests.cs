/// <summary>
/// Drives a Game through scripted input strings and stepped frames, then checks state on g.s or the
/// drawn output returned by Look. The tests cover debug keys and drawing, mapping touches from a
/// scaled window, fades, input waits and music. Each test builds a fresh Game, except that the
/// screenshot test makes one per debug setting.
/// </summary>
public class RuleTests {
	[Fact]
	public void Debug_tab_saves_a_screenshot_only_with_debug_on() {
		// The debug value doubles as the expected number of new screenshots, so the check is
		// before + 0 with debug off and before + 1 with debug on.
		foreach(int debug in new[] { 0, 1 }) {
			var g = new Game();
			string dir = g.s.system_pass() + "scrcap/";
			int before = Directory.GetFiles(dir, "*.png").Length;
			g.s.debug_on = debug;
			g.Do("key 15");
			g.Frames(3);
			string[] shots = Directory.GetFiles(dir, "*.png");
			Assert.Equal(before + debug, shots.Length);
			// Every png found is deleted, so the screenshot folder does not keep growing between
			// passes or runs.
			foreach(string shot in shots) {
				File.Delete(shot);
			}
		}
	}

	[Fact]
	public void Debug_keys_z_x_c_and_up_cheat_and_key_1_freezes_the_game_while_held() {
		var g = new Game();
		g.Level(1);
		g.s.debug_on = 1;
		g.s.player.invisible_flag = 1;
		// With debug on, keys 44 and 200 in one frame clear invisible_flag and give a jump_count
		// of 1, and keys 45 and 46 then move the player past x 9000 and turn it off.
		g.Do("key 44", "key 200");
		g.Frames(1);
		Assert.Equal(0, g.s.player.invisible_flag);
		Assert.Equal(1, g.s.player.jump_count);
		g.Do("key 45");
		g.Frames(1);
		Assert.True(g.s.player.x > 9000);
		g.Do("key 46");
		g.Frames(1);
		Assert.Equal(0, g.s.player.on);

		g.Do("key 2");
		int tm = g.s.tm;
		// run loops on its own thread. While key 2 is held, tm must not move for 200 ms; after
		// keyup, run must return within 5 s with tm advanced exactly once.
		var run = new Thread(() => g.mf.run());
		run.Start();
		Thread.Sleep(200);
		Assert.Equal(tm, g.s.tm);
		g.Do("keyup 2");
		Assert.True(run.Join(5000));
		Assert.Equal(tm + 1, g.s.tm);
	}

	[Fact]
	public void Debug_draw_prints_the_counters_and_decision_flag_outlines_the_hit_boxes() {
		var g = new Game();
		g.Level(1);
		g.s.debug_draw = 1;
		g.s.decision_flag = 1;
		g.Frames(1);
		string look = g.Look();
		Assert.Contains("DrawStringToHandle \"earth : ", look);
		Assert.Contains("color FFFFFF outline", look);
	}

	[Fact]
	public void Touch_is_mapped_back_from_a_scaled_and_centred_window() {
		var g = new Game();
		// The asserts give a scale of 2 and a vertical offset of 120. The touch at 800, 600 maps
		// back to 800 / 2 = 400 and (600 − 120) / 2 = 240.
		g.s.display_w = 1600;
		g.s.display_h = 1200;
		g.s.start_display_meg_create();
		g.Do("mouse 800 600");
		g.Frames(1);
		Assert.Equal(2, g.s.move_display_meg);
		Assert.Equal(120, g.s.move_display_y);
		Assert.Equal(400, g.s.ti.touch_x_per2_change());
		Assert.Equal(240, g.s.ti.touch_y_per2_change());
	}

	[Fact]
	public void A_fade_to_black_stays_black_until_a_fade_in_is_created() {
		var g = new Game();
		// A second argument of 1 fades to black and 0 fades back in. After 100 frames the overlay
		// is drawn with no blend; 20 frames into the fade-in the alpha is 12, and by 40 frames the
		// overlay is gone.
		g.s.fade_control.create(g.s.fade_control.FADE_WAIT_40, 1, 0, 0);
		g.Frames(100);
		Assert.Contains(Game.Fade + "\n", g.Look());
		g.s.fade_control.create(g.s.fade_control.FADE_WAIT_40, 0, 0, 0);
		g.Frames(20);
		Assert.Contains(Game.Fade + " blend alpha 12", g.Look());
		g.Frames(20);
		Assert.DoesNotContain(Game.Fade, g.Look());
	}

	[Fact]
	public void A_touch_is_taken_once_and_not_while_input_wait_is_above_0() {
		var g = new Game();
		g.Level(1);
		g.Do("press");
		g.Frames(1);
		Assert.Equal(1, g.s.ti.push_check());
		// Repeated push_check calls in the same frame keep returning 1, so one press can be read
		// by more than one caller.
		Assert.Equal(1, g.s.ti.push_check());
		Assert.Equal(1, g.s.ti.touch_check());
		g.s.ti.wait(3);
		// wait(3) hides the press from push_check, and the release and the next press also go
		// unseen. touch_check still reports the held touch.
		Assert.Equal(0, g.s.ti.push_check());
		g.Do("release");
		g.Frames(1);
		Assert.Equal(0, g.s.ti.pull_check());
		g.Do("press");
		g.Frames(1);
		Assert.Equal(0, g.s.ti.push_check());
		g.Frames(1);
		Assert.Equal(0, g.s.ti.push_check());
		Assert.Equal(1, g.s.ti.touch_check());
	}

	[Fact]
	public void Music_fades_out_and_stops_and_a_queued_track_waits_its_frames() {
		var g = new Game();
		g.Frames(40);
		g.Forget();
		g.s.so.bgm_fade_out(10);
		g.Frames(5);
		// Halfway through the 10-frame fade the loop track is at 102, half of the 204 shown on the
		// title. Two frames after the fade ends, nothing is drawn as sound and the intro track has
		// been stopped.
		Assert.Contains("bgm01l.ogg volume 102 loop", g.Look());
		g.Frames(7);
		Assert.DoesNotContain("sound ", g.Look());
		Assert.Contains("stop gamedata/bgmdata/bgm01i.ogg", g.log.ToString());
		// The delay of 5 keeps the stage track silent for 5 frames, and it plays on the sixth.
		g.s.so.bgm_load_and_play(g.s.so.STAGE_1, 5);
		g.Frames(5);
		Assert.False(g.Played("bgmdata/bgm02i.ogg"));
		g.Frames(1);
		Assert.True(g.Played("bgmdata/bgm02i.ogg"));
	}
}
