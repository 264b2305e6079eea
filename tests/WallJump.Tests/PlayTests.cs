/// <summary>
/// Plays levels through the Game harness by running frames, sending mouse, press and release
/// commands with Do and Tap, and then checking the player's fields, the camera, the game state, the
/// sounds named in the log and the draw lines that Look returns. Unlike the earth tests, Put here
/// sets only the player and runs one frame, so the game moves the camera itself. Defeat drops the
/// player below the 540 at which a fall ends the player.
/// </summary>
public class PlayTests {
	static Obje1 Obje(Game g, int type) {
		return g.s.obje_group.obje1.First(o => o.on != 0 && o.type == type);
	}

	static Enemy1 Enemy(Game g, int type) {
		return g.s.enemy_group.enemy1.First(e => e.on != 0 && e.type == type);
	}

	// Puts the player at (x, y), the camera following, and runs one frame.
	static void Put(Game g, float x, float y) {
		g.s.player.x = x;
		g.s.player.y = y;
		g.s.player.ay = 0;
		g.Frames(1);
	}

	static void Defeat(Game g) {
		Put(g, g.s.player.x, 600);
	}

	[Fact]
	public void Player_runs_by_itself_lands_on_the_ground_and_the_camera_keeps_it_at_200() {
		var g = new Game();
		g.Level(1);
		g.Frames(80);
		Assert.Equal(0, g.s.player.jump_count);
		// The feet row y + 64 - 1 lies on the ground top 420, so y is 357.
		Assert.Equal(420 - 64 + 1, g.s.player.y);
		// The camera keeps the player 200 pixels from the screen's left edge.
		Assert.Equal(200, (int)(g.s.player.x - g.s.cam.x));
	}

	[Fact]
	public void Press_jumps_press_in_the_air_jumps_again_and_holding_jumps_higher() {
		var g = new Game();
		g.Level(1);
		g.Do("press");
		g.Frames(1);
		Assert.Equal(1, g.s.player.jump_count);
		g.Do("release");
		// The first press is released in between, so the next press is a new one made in the air.
		g.Frames(3);
		Assert.True(g.Played("sedata/SE01.ogg"));
		g.Do("press");
		g.Frames(2);
		Assert.Equal(2, g.s.player.jump_count);
		Assert.True(g.Played("sedata/SE02.ogg"));

		float[] top = new float[2];
		for(int hold = 0; hold < 2; hold++) {
			g = new Game();
			g.Level(1);
			g.Do("press");
			top[hold] = 999;
			// With hold 0 the release comes at i 1 and with hold 1 at i 21, and top keeps the
			// smallest y over the 60 frames.
			for(int i = 0; i < 60; i++) {
				if(i == 1 + hold * 20) {
					g.Do("release");
				}
				g.Frames(1);
				top[hold] = Math.Min(top[hold], g.s.player.y);
			}
		}
		// The longer hold must reach more than 20 pixels higher.
		Assert.True(top[1] < top[0] - 20);
	}

	[Fact]
	public void Pause_button_toggles_running_and_its_press_is_not_a_jump() {
		var g = new Game();
		g.Level(1);
		g.Tap(54, 54);
		Assert.Equal(0, g.s.game_run_on_off);
		float x = g.s.player.x;
		g.Frames(10);
		// While the game is paused the player does not move over 10 frames.
		Assert.Equal(x, g.s.player.x);
		Assert.Contains("button/pause.png [192,0 192x192]", g.Look());
		g.Tap(54, 54);
		Assert.Equal(1, g.s.game_run_on_off);
		// The two taps on the button started no jump and played no jump sound.
		Assert.Equal(0, g.s.player.jump_count);
		Assert.False(g.Played("sedata/SE01.ogg"));
	}

	[Fact]
	public void Needle_enemy_side_cannon_and_pit_defeat_the_player_and_the_game_is_over_30_frames_later() {
		// Going by the test's name, hazards 0 to 3 are a needle, an enemy, a cannon from the side
		// and a pit.
		for(int hazard = 0; hazard < 4; hazard++) {
			var g = new Game();
			g.Level(1);
			if(hazard == 0) {
				Put(g, 8500, 400);
			}
			if(hazard == 1) {
				Enemy1 e = Enemy(g, g.s.enemy_group.ENEMY_1);
				Put(g, e.x - 30, e.y);
			}
			if(hazard == 2) {
				Put(g, 5900, 200);
				Enemy1 c = Enemy(g, g.s.enemy_group.CANNON_1);
				Put(g, c.x - 30, c.y);
			}
			if(hazard == 3) {
				Defeat(g);
			}
			Assert.Equal(0, g.s.player.on);
			// A defeat makes more than 100 PLAYER_STAR effects at once.
			Assert.True(g.s.efg.ef.Count(f => f.on != 0 && f.type == g.s.efg.PLAYER_STAR) > 100);
			// Game over comes 30 frames after the defeat: it has not started after 1 + 27 frames
			// and has started after 3 more.
			g.Frames(27);
			Assert.True(g.Played("sedata/SE17.ogg"));
			Assert.True(g.s.wjg.game_over_tm < 0);
			g.Frames(3);
			Assert.True(g.s.wjg.game_over_tm >= 0);
		}
	}

	[Fact]
	public void Stomp_from_above_defeats_enemy_1_and_2_and_bounces_the_player() {
		foreach(int x in new[] { 0, 3600 }) {
			var g = new Game();
			g.Level(1);
			Put(g, x, 300);
			g.Frames(30);
			// The nearest live enemy to the right of the starting x.
			Enemy1 e = g.s.enemy_group.enemy1.Where(f => f.on != 0 && f.x > x).OrderBy(f => f.x).First();
			int type = e.type;
			// Puts the player 50 above the enemy, so the one frame that Put runs is a stomp from
			// above.
			Put(g, e.x, e.y - 50);
			Assert.Equal(0, e.on);
			Assert.True(g.s.player.ay < 0);
			Assert.Equal(1, g.s.player.on);
			g.Frames(1);
			Assert.True(g.Played("sedata/SE04.ogg"));
			Assert.Equal(x == 0 ? g.s.enemy_group.ENEMY_1 : g.s.enemy_group.ENEMY_2, type);
		}
	}

	[Fact]
	public void Checkpoint_is_stored_a_retry_starts_there_and_the_title_forgets_it() {
		var g = new Game();
		g.Level(1);
		Obje1 post = Obje(g, g.s.obje_group.SAVE_POINT);
		Put(g, post.x - 20, 357);
		// The checkpoint is stored as the post's x cut to an int.
		Assert.Equal((int)post.x, g.s.stage_create.save_point_x);
		Assert.Contains(g.s.efg.ef, f => f.on != 0 && f.type == g.s.efg.CHECK_POINT);
		g.Frames(1);
		Assert.True(g.Played("sedata/SE05.ogg"));
		Assert.Contains("obje2/savebar2.png", g.Look());

		Defeat(g);
		g.Frames(95);
		g.Tap(400, 300);
		Assert.Equal(1, g.s.player.on);
		// The retry places the player within 5 of 40 left of the post.
		Assert.Equal(post.x - 40, g.s.player.x, 5);
		Assert.Equal(1, Obje(g, g.s.obje_group.SAVE_POINT).free[0]);
		g.Frames(30);
		Assert.Equal(1, g.s.player.on);
		Assert.Equal(0, g.s.player.jump_count);

		Defeat(g);
		g.Frames(95);
		// A tap here goes back to the title, which clears the stored checkpoint.
		g.Tap(748, 56);
		g.Frames(60);
		Assert.Equal(g.s.GAMETYPE_TITLE, g.s.gametype);
		Assert.Equal(0, g.s.stage_create.save_point_x);
	}

	[Fact]
	public void Game_over_shows_the_overlay_and_the_miss_music_and_takes_a_release_only_after_60_frames() {
		var g = new Game();
		g.Level(2);
		Defeat(g);
		g.Frames(60);
		string look = g.Look();
		Assert.Contains("res/gameover.png", look);
		Assert.Contains("button/back.png", look);
		Assert.True(g.Played("bgmdata/bgm05i.ogg"));
		// Game over starts 30 frames after the defeat and takes a release only 60 frames after
		// that, at frame 90; this tap comes at about frame 61, so it is ignored.
		g.Tap(400, 300);
		Assert.Equal(0, g.s.player.on);
		g.Frames(30);
		// This tap comes after frame 90, so it retries the same level.
		g.Tap(400, 300);
		Assert.Equal(1, g.s.player.on);
		Assert.True(g.s.wjg.game_over_tm < 0);
		Assert.Equal(2, g.s.game_level);
	}

	[Fact]
	public void Goal_post_starts_the_clear_sequence_then_a_release_fades_to_the_title_or_after_level_3_the_ending() {
		foreach(int level in new[] { 1, 3 }) {
			var g = new Game();
			g.Level(level);
			Obje1 goal = Obje(g, g.s.obje_group.GOAL_POINT);
			// Sets the feet row, y + 64 - 1, on the goal's bottom edge.
			Put(g, goal.x - 20, goal.y + goal.h - 63);
			Assert.Equal(1, g.s.player.goal_event);
			g.Frames(30);
			Assert.True(g.Played("sedata/SE05.ogg"));
			Assert.True(g.Played("bgmdata/bgm07i.ogg"));
			g.Frames(40);
			Assert.Contains("logo/stageclear.png", g.Look());
			g.Tap(400, 300);
			Assert.True(g.s.wait_action.waitaction_tm < 0);
			g.Frames(80);
			g.Tap(400, 300);
			g.Frames(60);
			if(level == 1) {
				Assert.Equal(g.s.GAMETYPE_TITLE, g.s.gametype);
			} else {
				// The ending is reached through game_level 9999.
				Assert.Equal(9999, g.s.game_level);
			}
		}
	}

	[Fact]
	public void Level_2_is_won_by_jumping_over_the_falling_logo_in_its_last_section() {
		var g = new Game();
		g.Level(2);
		Put(g, 11350, 357);
		// Presses at frames after the placement, each held for the given frames.
		int[,] press = { { 37, 10 }, { 70, 13 }, { 190, 7 } };
		bool fell = false;
		for(int f = 1; f < 300 && g.s.player.goal_event == 0; f++) {
			for(int i = 0; i < 3; i++) {
				if(f == press[i, 0]) {
					g.Do("press");
				}
				if(f == press[i, 0] + press[i, 1]) {
					g.Do("release");
				}
			}
			g.Frames(1);
			// fell records whether a falling logo enemy was live in any frame.
			fell |= g.s.enemy_group.enemy1.Any(e => e.on != 0 && e.type == g.s.enemy_group.FAKE_ENEMY_LOGO);
		}
		Assert.True(fell);
		Assert.Equal(1, g.s.player.on);
		Assert.Equal(1, g.s.player.goal_event);
	}

	[Fact]
	public void Ending_shows_stars_thanks_and_its_music_and_a_press_after_80_frames_returns_to_the_title() {
		var g = new Game();
		g.Level(3);
		g.s.wait_action.waitact(g.s.wait_action.ENDING_CALL);
		g.Frames(90);
		string look = g.Look();
		Assert.Contains("logo/thankyou.png", look);
		Assert.Contains("res/magic/star", look);
		Assert.True(g.Played("bgmdata/bgm06i.ogg"));
		// Clears the log so that the bgm01i line must come from the return to the title.
		g.Forget();
		g.Tap(400, 300);
		g.Frames(140);
		Assert.Equal(g.s.GAMETYPE_TITLE, g.s.gametype);
		Assert.True(g.Played("bgmdata/bgm01i.ogg"));
	}
}
