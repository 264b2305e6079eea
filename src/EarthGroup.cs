using DxLibDLL;

/// <summary>
/// Ids for ground pieces: kinds in type, motions of ground, walls and lifts in type2, and the traps
/// of TRAP_AREA in type2. TRAP_MOVE_SET_1, _2 and _4 share their values with ObjeGroupFinal so one
/// trap area moves ground and needles together.
/// </summary>
public class EarthGroupFinal : SetVoid {
	public int MAIN_EARTH = 1;
	public int WALL_1 = 11;
	public int LIFT_1 = 21;
	public int TRAP_AREA = 101;
	
	public int PITFALL_1 = 1001;
	public int PITFALL_2 = 1002;
	public int UP_1 = 1011;
	public int UP_2 = 1012;
	public int FALL_MOVE = 1021;
	public int MOVE_WALL_1 = 1031;
	
	public int TRAP_CAT_CALL = 10001;
	public int TRAP_WALL_FALL = 10011;
	public int TRAP_NEEDLE_CREATE = 10021;
	public int TRAP_CANNON_CREATE = 10031;
	public int TRAP_CANNON_CREATE_2 = 10032;
	public int TRAP_CANNON_CREATE_3 = 10033;
	public int GOAL_EVENT = 10041;
	public int TRAP_NEEDLE_FALL_1 = 10051;
	public int TRAP_NEEDLE_FALL_2 = 10052;
	public int TRAP_NEEDLE_FALL_3 = 10053;
	public int BG_CHANGE = 10061;
	public int TRAP_ENEMY2_CREATE_1 = 10071;
	public int TRAP_WALL_ADD = 10081;
	public int TRAP_LOGO_FALL = 10091;
	public int TRAP_MOVE_SET_MOVE_1 = 10101;
	public int TRAP_MOVE_SET_MOVE_2 = 10102;
	public int TRAP_MOVE_SET_MOVE_4 = 10104;
	public int TRAP_NEEDLE_AND_CAT = 10111;
	public int TRAP_NEEDLE_MOVE_2 = 10121;
	public int TRAP_TREE_FALL = 10131;
	
	public int TRAP_MOVE_SET_1 = 100011;
	public int TRAP_MOVE_SET_2 = 100012;
	public int TRAP_MOVE_SET_3 = 100013;
	public int TRAP_MOVE_SET_4 = 100014;
}
public class EarthGroup : EarthGroupFinal {
	/// <summary>
	/// The busiest level (3) builds 52 pieces; TRAP_WALL_ADD adds one more at run time.
	/// </summary>
	public Earth1[] earth = new Earth1[MAX2];
	public static int MAX2 = 64;
	public int initflag;
	
	public int max() { return MAX2; }
	public void init() {
		if(initflag == 0) {
			initflag = 1;
			for(int i = 0; i < max(); i++) {
				earth[i] = new Earth1();
				earth[i].set(m, g, im, input, s);
				earth[i].init();
			}
		}
		for(int i = 0; i < max(); i++) {
			earth[i].init();
		}
	}
	public int num_check() {
		int check_on = 0;
		
		for(int i = 0; i < max(); i++) {
			if(earth[i].on != 0) {
				check_on++;
			}
		}
		return check_on;
	}
	/// <summary>
	/// Returns the slot used; when the pool is full nothing is created and 0 is returned.
	/// </summary>
	public int create(float x, float y, int type, int type2, int type3, int w, int h, int priority) {
		int check_on = num_check();
		
		int i;
		
		int num = 0;
		
		if(check_on <= max() - 1) {
			for(i = 0; i < max(); i++) {
				num = i;
				if(earth[num].on == 0) {
					earth[num].init();
					earth[num].on = 1;
					
					earth[num].x = x;
					earth[num].y = y;
					earth[num].type = type;
					earth[num].type2 = type2;
					earth[num].type3 = type3;
					earth[num].w = w;
					earth[num].h = h;
					earth[num].priority = priority;
					
					earth[num].create();
					break;
				}
			}
		}
		return num;
	}
	public void run() {
		for(int i = 0; i < max(); i++) {
			if(earth[i].on != 0) {
				earth[i].run();
			}
		}
	}
	public void draw(int priority) {
		for(int i = 0; i < max(); i++) {
			if(earth[i].on != 0) {
				if(earth[i].priority == priority) {
					earth[i].draw();
				}
			}
		}
	}
}
public class Earth1 : EarthGroupFinal {
	public int on;
	public float x;
	public float y;
	
	public int w;
	public int h;
	
	public float ay;
	
	public int type;
	public int type2;
	public int type3;
	public int priority;
	
	public int tm;
	
	/// <summary>
	/// free[0] is set by Player while it stands on a pitfall or up piece, free[1] counts the frames
	/// since, free[5] starts a move set (1) and marks it moving (2). freef[0] is the y the piece was
	/// created at.
	/// </summary>
	public int[] free = new int[12];
	public float[] freef = new float[12];
	
	public int trap_on;
	public int line_left;
	public int line_right;
	
	public void init() {
		on = 0;
		x = 0;
		y = 0;
		w = 0;
		h = 0;
		ay = 0;
		type = 0;
		type2 = 0;
		type3 = 0;
		priority = 0;
		tm = 0;
		for(int i = 0; i <= 12 - 1; i++) {
			free[i] = 0;
			freef[i] = 0;
		}
		trap_on = 0;
		line_left = 1;
		line_right = 1;
	}
	public void create() {
		// h 0: ground and trap areas reach 240 px past the bottom of the screen.
		if((type == MAIN_EARTH || type == TRAP_AREA) && h == 0) {
			h = s.game_display_h + 240 - (int)y;
		}
		freef[0] = y;
	}
	/// <summary>
	/// 1 draws the ground's edge on that side, 0 leaves it open to the next piece.
	/// </summary>
	public void line_set(int left, int right) {
		line_left = left;
		line_right = right;
	}
	public void run() {
		if(type2 == PITFALL_1 || type2 == PITFALL_2) {
			if(free[0] == 1) {
				free[1]++;
				// PITFALL_1 holds for 10 frames, PITFALL_2 drops at once; both fall like Player,
				// so a rider is left behind once the piece passes 1 px a frame.
				if(type2 == PITFALL_2 || free[1] > 10) {
					ay += s.player.gravity_y;
					if(ay > s.player.gravity_y_max) {
						ay = s.player.gravity_y_max;
					}
					if(y <= 900) {
						y += ay;
					}
				}
			}
		}
		if(type2 == UP_1 || type2 == UP_2) {
			if(free[0] == 1) {
				free[1]++;
				// Far less than Player's 16 px landing band, so the rider is carried up.
				float sp = 1.5F;
				if(type2 == UP_2) {
					sp = 3;
				}
				if(y >= -600) {
					y -= sp;
				}
			}
		}
		if(type2 == MOVE_WALL_1) {
			// Lowers by up to 150 px from where it was placed and back, once every 180 frames.
			y = freef[0] + 75 - m.cos_r(75, tm * 2);
		}
		
		// Same numbers as Obje1's move sets, so ground and needles move together: 1 and 2 slide
		// down from 8 and 6, 4 rises from 9, each slowing by 0.16 a frame until it stops.
		if(type2 == TRAP_MOVE_SET_1 || type2 == TRAP_MOVE_SET_2 || type2 == TRAP_MOVE_SET_4) {
			if(free[5] == 1) {
				free[5] = 2;
				ay = 8;
				if(type2 == TRAP_MOVE_SET_2) {
					ay = 6;
				}
				if(type2 == TRAP_MOVE_SET_4) {
					ay = -9;
				}
			}
			if(free[5] == 2) {
				y += ay;
				if(ay > 0) {
					ay = m.iover(ay - 0.16F, 0, ay);
				} else {
					ay = m.iover(ay + 0.16F, ay, 0);
				}
			}
		}
		tm++;
	}
	/// <summary>
	/// Called once by Player on entering the area. Pieces are placed from the area, which the
	/// player enters from the left, so they land ahead of it.
	/// </summary>
	public void trap_call() {
		trap_on = 1;
		int n;
		int ground = s.stage_create.main_h();
		float left_edge = -s.cam.call_x_positioin();
		float right_edge = s.game_display_w - s.cam.call_x_positioin();
		
		if(type2 == TRAP_CAT_CALL) {
			s.enemy_group.create(x + w / 2, s.game_display_h + 60, s.enemy_group.JUMP_CAT, 0, 0, 0, 0, 0);
		}
		if(type2 == TRAP_WALL_FALL) {
			s.enemy_group.create(x + w + 100, ground, s.enemy_group.FALL_WALL, 0, 0, 1, 0, 0);
		}
		if(type2 == TRAP_NEEDLE_CREATE) {
			// 20 px under the ground, behind it until it rises 48 px.
			s.obje_group.create(x + w / 2, ground + 20, s.obje_group.NEEDLE1, s.obje_group.TRAP_NEEDLE_1, 0, 0, 0, 0);
		}
		if(type2 == TRAP_CANNON_CREATE) {
			s.enemy_group.create(right_edge, s.player.y, s.enemy_group.CANNON_1, 1, 0, 0, 0, 0);
		}
		if(type2 == TRAP_CANNON_CREATE_2) {
			n = s.enemy_group.create(left_edge, s.player.y, s.enemy_group.CANNON_1, 4, 0, 0, 0, 0);
			s.enemy_group.enemy1[n].x = left_edge - s.enemy_group.enemy1[n].w;
		}
		if(type2 == TRAP_CANNON_CREATE_3) {
			s.enemy_group.create(right_edge, s.player.y, s.enemy_group.CANNON_1, 5, 0, 0, 0, 0);
		}
		if(type2 == GOAL_EVENT) {
			if(s.player.goal_event == 0) {
				s.player.ax = 0;
				s.player.goal_event = 1;
			}
		}
		if(type2 == TRAP_NEEDLE_FALL_1) {
			obje_free_set(s.obje_group.TRAP_NEEDLE_3, 1, 2);
		}
		if(type2 == TRAP_NEEDLE_FALL_2 || type2 == TRAP_NEEDLE_FALL_3) {
			// A ceiling needle (type3 1) over the area's left end, from the area's top.
			n = s.obje_group.create(x, y, s.obje_group.NEEDLE1, s.obje_group.TRAP_NEEDLE_3, 1, 0, 0, 0);
			s.obje_group.obje1[n].free[1] = 2;
			if(type2 == TRAP_NEEDLE_FALL_3) {
				s.obje_group.obje1[n].free[1] = 4;
			}
		}
		if(type2 == BG_CHANGE) {
			s.wjg.stage_color_clear = 1;
		}
		if(type2 == TRAP_ENEMY2_CREATE_1) {
			for(int i = 0; i < 3; i++) {
				s.enemy_group.create(x + w + 100 + i * 150, -80 - i * 40, s.enemy_group.ENEMY_2, 0, 0, 0, 0, 0);
			}
		}
		if(type2 == TRAP_WALL_ADD) {
			// The nearest wall ahead whose bottom is above the ground gets a piece down to it.
			int wn = -1;
			for(int i = 0; i < s.earth_group.max(); i++) {
				Earth1 e = s.earth_group.earth[i];
				if(e.on != 0 && e.type == WALL_1 && e.x >= x && e.y + e.h < ground) {
					if(wn == -1 || e.x < s.earth_group.earth[wn].x) {
						wn = i;
					}
				}
			}
			if(wn >= 0) {
				Earth1 e = s.earth_group.earth[wn];
				int top = (int)(e.y + e.h);
				s.earth_group.create(e.x, top, WALL_1, 0, 0, e.w, ground - top, e.priority);
			}
		}
		if(type2 == TRAP_LOGO_FALL) {
			// WallJumpGame draws the logo centred at (game_display_w / 2, 24).
			s.wjg.logo_draw_flag = 0;
			n = s.enemy_group.create(0, 0, s.enemy_group.FAKE_ENEMY_LOGO, 0, 0, 0, 0, 0);
			s.enemy_group.enemy1[n].x = s.game_display_w / 2 - s.enemy_group.enemy1[n].w / 2 - s.cam.call_x_positioin();
			s.enemy_group.enemy1[n].y = 24 - s.enemy_group.enemy1[n].h / 2 - s.cam.call_y_positioin();
		}
		if(type2 == TRAP_MOVE_SET_MOVE_1) {
			move_set_start(TRAP_MOVE_SET_1);
		}
		if(type2 == TRAP_MOVE_SET_MOVE_2) {
			move_set_start(TRAP_MOVE_SET_2);
		}
		if(type2 == TRAP_MOVE_SET_MOVE_4) {
			move_set_start(TRAP_MOVE_SET_4);
		}
		if(type2 == TRAP_NEEDLE_AND_CAT) {
			obje_free_set(s.obje_group.TRAP_NEEDLE_4, 1, 2);
			s.enemy_group.create(x + w / 2, s.game_display_h + 60, s.enemy_group.JUMP_CAT, 0, 0, 0, 0, 0);
		}
		if(type2 == TRAP_NEEDLE_MOVE_2) {
			obje_free_set(s.obje_group.TRAP_NEEDLE_2, 4, 1);
		}
		if(type2 == TRAP_TREE_FALL) {
			// Its bottom at the top of the screen; it lands past the area's right end.
			s.enemy_group.create(x + w, 0, s.enemy_group.TREE_FAKE_2, 0, 0, 1, 0, 0);
		}
	}
	/// <summary>
	/// An object belongs to this area's section when it lies within a screen width of the area.
	/// </summary>
	public bool near(float ox, int ow) {
		return ox + ow >= x - s.game_display_w && ox <= x + w + s.game_display_w;
	}
	/// <summary>
	/// Starts the ground pieces and objects of one move set; the ids are shared with Obje1.
	/// </summary>
	public void move_set_start(int set) {
		for(int i = 0; i < s.earth_group.max(); i++) {
			Earth1 e = s.earth_group.earth[i];
			if(e.on != 0 && e.type2 == set && near(e.x, e.w)) {
				e.free[5] = 1;
			}
		}
		obje_free_set(set, 5, 1);
	}
	/// <summary>
	/// Sets free[slot] to value on the objects of this area's section whose type2 is given.
	/// </summary>
	public void obje_free_set(int obje_type2, int slot, int value) {
		for(int i = 0; i < s.obje_group.max(); i++) {
			Obje1 o = s.obje_group.obje1[i];
			if(o.on != 0 && o.type2 == obje_type2 && near(o.x, o.w)) {
				o.free[slot] = value;
			}
		}
	}
	/// <summary>
	/// Fills w by h with the image at its own size from the top left, cutting the last column and
	/// row to fit; tiles outside the screen are not drawn.
	/// </summary>
	public void tile(Image img, int x1, int y1, int w1, int h1) {
		int tw = g.Image_size_w(img);
		int th = g.Image_size_h(img);
		int sx = 0;
		int sy = 0;
		if(x1 < 0) {
			sx = -x1 / tw * tw;
		}
		if(y1 < 0) {
			sy = -y1 / th * th;
		}
		for(int ty = sy; ty < h1 && y1 + ty < s.game_display_h; ty += th) {
			for(int tx = sx; tx < w1 && x1 + tx < s.game_display_w; tx += tw) {
				g.drawrectImage(img, x1 + tx, y1 + ty, 0, 0, m.iover(w1 - tx, 0, tw), m.iover(h1 - ty, 0, th));
			}
		}
	}
	public void draw() {
		int camx = (int)(x + s.cam.call_x_positioin());
		int camy = (int)(y + s.cam.call_y_positioin());
		
		if(camx + w >= 0 && camx <= s.game_display_w && camy + h >= 0 && camy <= s.game_display_h) {
			if(type == MAIN_EARTH) {
				tile(im.loadcheck(0, 10, 0), camx, camy, w, h);
				// Edge: the corner piece on top, the shadow down the side under it.
				if(line_left == 1) {
					int ch = g.Image_size_h(im.loadcheck(0, 11, 0));
					tile(im.loadcheck(0, 14, 0), camx, camy + ch, g.Image_size_w(im.loadcheck(0, 14, 0)), h - ch);
					g.drawImage2(im.loadcheck(0, 11, 0), camx, camy);
				}
				if(line_right == 1) {
					int ch = g.Image_size_h(im.loadcheck(0, 12, 0));
					int sw = g.Image_size_w(im.loadcheck(0, 13, 0));
					tile(im.loadcheck(0, 13, 0), camx + w - sw, camy + ch, sw, h - ch);
					g.drawImage2(im.loadcheck(0, 12, 0), camx + w - g.Image_size_w(im.loadcheck(0, 12, 0)), camy);
				}
			}
			if(type == WALL_1) {
				tile(im.loadcheck(0, 15, 0), camx, camy, w, h);
				g.drawImage2(im.loadcheck(0, 16, 0), camx, camy);
				g.drawImage2(im.loadcheck(0, 17, 0), camx, camy + h - g.Image_size_h(im.loadcheck(0, 17, 0)));
			}
			if(type == LIFT_1) {
				g.drawImage2(im.loadcheck(0, 7, 0), camx, camy, w, h);
			}
			if(type == TRAP_AREA) {
				if(s.decision_flag == ImageIndex.IND_ON) {
					g.sc(255);
					g.drawRect(camx, camy, w, h, 0, 0);
				}
			}
		}
	}
}
