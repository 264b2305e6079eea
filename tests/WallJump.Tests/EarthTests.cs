/*
 * Runs whole levels through the Game harness and checks the ground pieces built for them: plain
 * ground, walls, lifts, pitfalls, moving pieces and trap areas. The helpers count only slots whose
 * on is nonzero in the earth, enemy and object groups. Put and Enter move the player, and Put also
 * moves the camera, without running a frame. Each test then runs frames and reads the player's and
 * the pieces' fields, the sounds named in the log, and the draw lines that Look returns.
 */
using System.Text.RegularExpressions;

/// <summary>
/// EarthGroup through the game: levels built by StageCreate, the player on the ground,
/// trap areas, moving ground and the title's course.
/// </summary>
public class EarthTests {
	/// <summary>
	/// These instances are read here only for their type constants.
	/// </summary>
	static readonly EarthGroupFinal K = new EarthGroupFinal();
	static readonly EnemyGroupFinal E = new EnemyGroupFinal();
	static readonly ObjeGroupFinal O = new ObjeGroupFinal();

	static IEnumerable<Earth1> Pieces(Game g) {
		return g.s.earth_group.earth.Where(e => e.on != 0);
	}

	static Earth1 Piece(Game g, int type2) {
		// First throws when no live piece has this type2, so a level that builds no such piece
		// fails the test at once.
		return Pieces(g).First(e => e.type2 == type2);
	}

	static IEnumerable<Enemy1> Enemies(Game g, int type) {
		return g.s.enemy_group.enemy1.Where(e => e.on != 0 && e.type == type);
	}

	static IEnumerable<Obje1> Needles(Game g, int type2) {
		return g.s.obje_group.obje1.Where(o => o.on != 0 && o.type == O.NEEDLE1 && o.type2 == type2);
	}

	static int Made(Game g) {
		// The trap test takes this sum before and after a second entry, so anything new that
		// num_check counts in any of the three groups shows up as a change.
		return g.s.earth_group.num_check() + g.s.obje_group.num_check() + g.s.enemy_group.num_check();
	}

	// Places the player with the camera already following it, as Player.scroll1 keeps it.
	static void Put(Game g, float x, float y) {
		// Keeps the player 200 pixels from the left edge inside the camera's range: x 4180 gives
		// cam.x 3980, and x 100 gives 0.
		g.s.cam.x = Math.Clamp(x - 200, 0, g.s.cam.max_x);
		g.s.player.x = x;
		g.s.player.y = y;
		// Clears ay so that no vertical speed from before the move carries over.
		g.s.player.ay = 0;
	}

	static void Enter(Game g, Earth1 area, float y) {
		// Centres the player across the area: with x 1000, w 200 and a call_w() of 40 the player
		// goes to x 1080.
		Put(g, area.x + area.w / 2 - g.s.player.call_w() / 2, y);
	}

	[Fact]
	public void Levels_1_to_3_and_practice_build_their_ground_walls_lifts_and_trap_areas() {
		// The expected number of lifts for levels 1, 2 and 3, in that order.
		int[] lifts = { 2, 2, 0 };
		for(int level = 1; level <= 3; level++) {
			var g = new Game();
			g.Level(level);
			var pieces = Pieces(g).ToList();
			Assert.Contains(pieces, e => e.type == K.MAIN_EARTH);
			Assert.Contains(pieces, e => e.type == K.WALL_1);
			Assert.Equal(lifts[level - 1], pieces.Count(e => e.type == K.LIFT_1));
			// Ground and areas built with h 0 reach past the bottom of the screen.
			Assert.Equal(420, pieces[0].y);
			// pieces[0] is taken to be the main ground, with its top at 420.
			Assert.True(pieces[0].y + pieces[0].h > 480);
			Assert.Contains(pieces, e => e.type == K.TRAP_AREA && e.y == -100 && e.y + e.h > 480);
		}
		// Practice, level 0, builds the title's sections 101..104 alone.
		var practice = new Game();
		// One title frame builds the course and sets move_stage_x; starting level 0 must leave
		// that value as it was.
		practice.Frames(1);
		int course = practice.s.stage_create.move_stage_x;
		practice.Level(0);
		Assert.Equal(course, practice.s.stage_create.move_stage_x);
	}

	[Fact]
	public void Player_lands_and_runs_on_the_first_sections_ground() {
		var g = new Game();
		g.Level(1);
		// The player starts in the air and has 60 frames to land.
		g.s.player.y = 200;
		g.Frames(60);
		var p = g.s.player;
		float x = p.x;
		g.Frames(10);
		Assert.Equal(0, p.jump_count);
		// The player's feet row, y + call_h() - 1, lies on the ground's top row.
		Assert.Equal(g.s.earth_group.earth[0].y, p.y + p.call_h() - 1);
		// More than 20 pixels in 10 frames with no input shows that the player runs by itself.
		Assert.True(p.x > x + 20);
	}

	[Fact]
	public void Player_over_a_gap_falls_and_is_defeated_below_540() {
		var g = new Game();
		g.Level(1);
		var p = g.s.player;
		// Section 103's ground stops at 4100 and starts again at 4300.
		Put(g, 4180, 357);
		// After 30 frames the player has fallen below 400 but is still alive, and SE17 has not
		// played yet.
		g.Frames(30);
		Assert.Equal(1, p.on);
		Assert.True(p.y > 400);
		Assert.False(g.Played("sedata/SE17.ogg"));
		// 20 frames later the player is defeated, held at y 540, and SE17 has played.
		g.Frames(20);
		Assert.Equal(0, p.on);
		Assert.Equal(540, p.y);
		Assert.True(g.Played("sedata/SE17.ogg"));
	}

	[Fact]
	public void Wall_front_defeats_the_player() {
		var g = new Game();
		g.Level(1);
		g.Frames(20);
		var p = g.s.player;
		// Picks the wall that stands on the ground, its bottom at the ground top 420.
		var wall = Pieces(g).First(e => e.type == K.WALL_1 && e.y + e.h == 420);
		// Puts the player one pixel short of the wall's left face, with feet just above the wall's
		// bottom, so that running meets the wall within the next 2 frames.
		Put(g, wall.x - p.call_w() - 1, wall.y + wall.h - p.call_h() - 1);
		g.Frames(2);
		Assert.Equal(0, p.on);
		// The player is defeated while still above the ground, so the wall and not a fall caused
		// it.
		Assert.True(p.y < 420);
		Assert.True(g.Played("sedata/SE17.ogg"));
	}

	[Fact]
	public void Each_trap_fires_once_when_the_player_enters_its_area() {
		// The level that builds the area, the player's y inside it, and what the trap has done two
		// frames after the player entered (false before). The move-set traps are in their own test.
		var traps = new (int level, int trap, int y, Func<Game, Earth1, bool> done)[] {
			(1, K.TRAP_CAT_CALL, 357, (g, a) => Enemies(g, E.JUMP_CAT).Any(e => e.x == a.x + a.w / 2 && e.y > 480 && e.ay < 0)),
			(1, K.TRAP_WALL_FALL, 357, (g, a) => Enemies(g, E.FALL_WALL).Any(e => e.x > a.x + a.w && e.y + e.h == 420 && e.freef[0] > 0)),
			(1, K.TRAP_NEEDLE_CREATE, 357, (g, a) => Needles(g, O.TRAP_NEEDLE_1).Any(o => o.x == a.x + a.w / 2 && o.y > 420)),
			(1, K.TRAP_CANNON_CREATE, 20, (g, a) => Enemies(g, E.CANNON_1).Any(e => e.type2 == 1 && e.x > g.s.cam.x + 700 && Math.Abs(e.y - g.s.player.y) < 5)),
			(1, K.GOAL_EVENT, 357, (g, a) => g.s.player.goal_event >= 1),
			(2, K.TRAP_NEEDLE_FALL_1, 357, (g, a) => Needles(g, O.TRAP_NEEDLE_3).All(o => o.free[1] == 2 && o.ay > 0)),
			(2, K.BG_CHANGE, 357, (g, a) => g.s.wjg.stage_color_clear >= 1),
			(2, K.TRAP_CANNON_CREATE_2, 100, (g, a) => Enemies(g, E.CANNON_1).Any(e => e.type2 == 4 && e.x < g.s.cam.x)),
			(2, K.TRAP_ENEMY2_CREATE_1, 357, (g, a) => Enemies(g, E.ENEMY_2).Count(e => e.x > a.x + a.w && e.y < 0) == 3),
			(2, K.TRAP_WALL_ADD, 357, (g, a) => Pieces(g).Any(w => w.type == K.WALL_1 && w.x > a.x && w.x < a.x + 800 && w.y + w.h == 420
				&& Pieces(g).Any(u => u.type == K.WALL_1 && u.x == w.x && u.y + u.h == w.y))),
			(2, K.TRAP_LOGO_FALL, 357, (g, a) => g.s.wjg.logo_draw_flag == 0
				&& Enemies(g, E.FAKE_ENEMY_LOGO).Any(e => Math.Abs(e.x + e.w / 2 - g.s.cam.x - 400) < 10 && e.y < 24)),
			(3, K.TRAP_NEEDLE_FALL_2, 80, (g, a) => Needles(g, O.TRAP_NEEDLE_3).Any(o => o.x == a.x && o.type3 == 1 && o.free[1] == 2 && o.ay > 0)),
			(3, K.TRAP_NEEDLE_FALL_3, 357, (g, a) => Needles(g, O.TRAP_NEEDLE_3).Any(o => o.x == a.x && o.type3 == 1 && o.free[1] == 4 && o.ay > 0)),
			(3, K.TRAP_CANNON_CREATE_3, 357, (g, a) => Enemies(g, E.CANNON_1).Any(e => e.type2 == 5 && e.x > g.s.cam.x + 700)),
			(3, K.TRAP_NEEDLE_AND_CAT, 200, (g, a) => Needles(g, O.TRAP_NEEDLE_4).All(o => o.free[1] >= 2) && Enemies(g, E.JUMP_CAT).Any()),
			// The player is held high, where the needles' own trigger does not reach.
			(3, K.TRAP_NEEDLE_MOVE_2, 0, (g, a) => Needles(g, O.TRAP_NEEDLE_2).All(o => o.free[4] == 1)),
			(3, K.TRAP_TREE_FALL, 357, (g, a) => Enemies(g, E.TREE_FAKE_2).Any(e => e.x == a.x + a.w && e.y + e.h < 20)),
		};
		// Each trap gets a fresh game, and its check must fail before entry so that it cannot pass
		// on what the level built by itself.
		foreach(var t in traps) {
			var g = new Game();
			g.Level(t.level);
			g.Frames(5);
			var a = Piece(g, t.trap);
			Assert.False(a.trap_on == 1 || t.done(g, a), "before " + t.trap);
			Enter(g, a, t.y);
			g.Frames(2);
			Assert.True(a.trap_on == 1 && t.done(g, a), "trap " + t.trap);
			// A second entry creates nothing more.
			int made = Made(g);
			// The player must still be alive so that the second entry tests the area and not a
			// dead player.
			Assert.True(g.s.player.on == 1, "alive " + t.trap);
			Enter(g, a, t.y);
			g.Frames(2);
			Assert.Equal(made, Made(g));
		}
	}

	[Fact]
	public void Pitfalls_fall_and_up_pieces_rise_carrying_the_player_once_stood_on() {
		// dir is 1 for a piece that falls (y grows) and -1 for one that rises; at_once tells
		// whether the piece has already moved 5 frames after being stood on.
		var pieces = new (int level, int type2, int dir, bool at_once)[] {
			(1, K.PITFALL_1, 1, false), (2, K.PITFALL_2, 1, true), (2, K.UP_1, -1, true), (3, K.UP_2, -1, true),
		};
		foreach(var t in pieces) {
			var g = new Game();
			g.Level(t.level);
			g.Frames(5);
			var e = Piece(g, t.type2);
			var p = g.s.player;
			// freef[0] holds the piece's starting y.
			Assert.Equal(e.freef[0], e.y);
			// Centres the player on the piece with the feet row one pixel into its top.
			Put(g, e.x + e.w / 2 - p.call_w() / 2, e.y - p.call_h() + 1);
			g.Frames(5);
			// free[0] becomes 1 once the piece has been stood on.
			Assert.Equal(1, e.free[0]);
			Assert.Equal(t.at_once, e.y != e.freef[0]);
			g.Frames(25);
			// Requires a move of more than 20 in the piece's direction: a rising piece that starts
			// at 300 and is now at 270 gives (270 - 300) * -1 = 30.
			Assert.True((e.y - e.freef[0]) * t.dir > 20, "type2 " + t.type2);
			if(t.dir < 0) {
				Assert.Equal(0, p.jump_count);
				// A rising piece carries the player: the feet stay 0 to 5 pixels below its top and
				// the player is not jumping.
				Assert.InRange(p.y + p.call_h() - e.y, 0, 5);
			}
		}
	}

	[Fact]
	public void Move_wall_moves_down_over_its_opening_and_back() {
		var g = new Game();
		g.Level(2);
		var w = Piece(g, K.MOVE_WALL_1);
		var ys = new List<float>();
		// Takes 181 samples, one per frame.
		for(int i = 0; i <= 180; i++) {
			g.Frames(1);
			ys.Add(w.y);
		}
		// From where it was placed down by more than 100, its bottom still above the ground, and
		// back again: the same place 180 frames later.
		Assert.InRange(ys.Min(), w.freef[0] - 1, w.freef[0] + 1);
		Assert.True(ys.Max() > w.freef[0] + 100);
		Assert.True(ys.Max() + w.h < 420);
		Assert.Equal(ys.First(), ys.Last(), 0.01);
	}

	[Fact]
	public void Move_sets_move_with_their_needles_once_their_trap_area_fires() {
		var g = new Game();
		g.Level(3);
		g.Frames(5);
		// The three arrays are paired by index: the move set, the trap area that starts it, and
		// its direction (sets 1 and 2 go down, set 4 goes up).
		int[] sets = { K.TRAP_MOVE_SET_1, K.TRAP_MOVE_SET_2, K.TRAP_MOVE_SET_4 };
		int[] traps = { K.TRAP_MOVE_SET_MOVE_1, K.TRAP_MOVE_SET_MOVE_2, K.TRAP_MOVE_SET_MOVE_4 };
		int[] dir = { 1, 1, -1 };
		// Single asserts that each set has exactly one needle with its type2.
		var needles = sets.Select(set => Needles(g, set).Single()).ToArray();
		var needle_y = needles.Select(n => n.y).ToArray();
		for(int i = 0; i < 3; i++) {
			var a = Piece(g, traps[i]);
			Assert.Equal(Piece(g, sets[i]).freef[0], Piece(g, sets[i]).y);
			Enter(g, a, 0);
			g.Frames(1);
			Assert.Equal(1, a.trap_on);
		}
		Put(g, 4100, 357);
		g.Frames(60);
		var stopped = sets.Select(set => Piece(g, set).y).ToArray();
		for(int i = 0; i < 3; i++) {
			var e = Piece(g, sets[i]);
			Assert.True((e.y - e.freef[0]) * dir[i] > 100, "set " + sets[i]);
			// Each needle has moved by the same amount as its set, so the set carries it.
			Assert.Equal(e.y - e.freef[0], needles[i].y - needle_y[i], 0.01);
		}
		// Set 3's trap area was never entered, so it has stayed where it started.
		Assert.Equal(Piece(g, K.TRAP_MOVE_SET_3).freef[0], Piece(g, K.TRAP_MOVE_SET_3).y);
		// A second entry does not start them again.
		for(int i = 0; i < 3; i++) {
			var a = Piece(g, traps[i]);
			Enter(g, a, 0);
			g.Frames(2);
			// Being equal to the y taken after the 60 frames also shows that the sets had already
			// stopped.
			Assert.Equal(stopped[i], Piece(g, sets[i]).y);
		}
	}

	[Fact]
	public void Fall_move_ground_lets_the_player_fall_through() {
		var g = new Game();
		g.Level(1);
		g.Frames(5);
		var e = Piece(g, K.FALL_MOVE);
		var p = g.s.player;
		Put(g, e.x + e.w / 2, e.y - p.call_h() + 1);
		g.Frames(40);
		Assert.Equal(1, p.on);
		// The feet end more than 100 below the piece's top while the player is alive, so the
		// player went through the piece instead of staying on it.
		Assert.True(p.y + p.call_h() > e.y + 100);
	}

	[Fact]
	public void Title_course_is_drawn_under_the_demo() {
		var g = new Game();
		// No level is started, so these are frames of the title screen.
		g.Frames(40);
		string look = g.Look();
		// earth1.png tiles cover the whole width at the ground top, drawn before the title logo.
		var tiles = Regex.Matches(look, @"earth/earth1\.png \[0,0 (\d+)x\d+\] at (-?\d+),420 ").Select(t => (w: int.Parse(t.Groups[1].Value), x: int.Parse(t.Groups[2].Value))).ToList();
		// Every tenth column from 0 to 790 must lie inside some tile.
		for(int x = 0; x < 800; x += 10) {
			Assert.Contains(tiles, t => t.x <= x && x < t.x + t.w);
		}
		// Look lists the draw calls in the order they were made, so a lower index means drawn
		// earlier.
		Assert.True(look.IndexOf("earth/earth1.png") < look.IndexOf("logo/title.png"));
		// Section 101's raised ground shows its left edge; further on, its wall.
		var ground = g.s.earth_group.earth[1];
		// The screen position is the world position minus cam.x, cut to an int as in the draw
		// lines.
		Assert.Contains("earth/earth_left.png [0,0 16x50] at " + (int)(ground.x - g.s.cam.x) + "," + (int)ground.y + " ", look);
		// Moving the player to 1300 lets the camera move on until a wall is on screen.
		g.s.player.x = 1300;
		g.Frames(2);
		var wall = Pieces(g).First(e => e.type == K.WALL_1);
		int wx = (int)(wall.x - g.s.cam.x);
		look = g.Look();
		Assert.Matches("wall/wall1.png .* at " + wx + ",", look);
		// The wall's top piece is drawn at the wall's own y, at the same screen x as its body.
		Assert.Matches("wall/wall1u.png .* at " + wx + "," + (int)wall.y + " ", look);
		Assert.Contains("wall/wall1d.png", look);
	}
}
