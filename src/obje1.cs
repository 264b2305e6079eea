/*
 * Pools up to 384 world objects (scenery, half-speed background layers, save point, goal, gate and
 * needle traps), claiming the first slot whose on is 0 as the enemy pool does. Each Obje1 takes
 * size, draw priority, gravity and layer from type in create, moves each frame in run by type and
 * by the trap behaviour in type2, and reacts to player contact in hit_call. run reads the player,
 * camera, ground and enemy pools through s; draw skips objects that are off screen horizontally.
 */
using DxLibDLL;

/// <summary>
/// Ids up to 10031 are compared with type and pick size and image; the 1000xx ids are compared with
/// type2 and pick a trap movement.
/// </summary>
public class ObjeGroupFinal : SetVoid {
	public int TEST_OBJE = 1;
	
	public int NEEDLE1 = 5;
	
	public int TREE_1 = 101;
	public int BIG_TREE_1 = 111;
	public int GRASS_1 = 121;
	public int GRASS_2 = 122;
	public int GRASS_3 = 123;
	public int STONE_1 = 131;
	public int WEED_1 = 141;
	public int WEED_2 = 142;
	public int NOTICE = 145;
	public int CROUD_1 = 151;
	public int CROUD_2 = 152;
	
	public int BG_MOUNTAIN_1 = 1001;
	public int BG_MOUNTAIN_2 = 1002;
	public int BG_CROUD_1 = 1011;
	public int BG_CROUD_2 = 1012;
	
	public int SAVE_POINT = 10001;
	public int GOAL_POINT = 10011;
	public int OPEN_GATE = 10021;
	public int OVER_LOGO = 10031;
	
	public int TRAP_NEEDLE_1 = 100001;
	public int TRAP_NEEDLE_2 = 100002;
	public int TRAP_NEEDLE_3 = 100003;
	public int TRAP_NEEDLE_4 = 100004;
	
	public int TRAP_MOVE_SET_1 = 100011;
	public int TRAP_MOVE_SET_2 = 100012;
	public int TRAP_MOVE_SET_4 = 100014;
}
public class ObjeGroup : ObjeGroupFinal {
	/// <summary>
	/// MAX2 is static, so it is already 384 when this array is created.
	/// </summary>
	public Obje1[] obje1 = new Obje1[MAX2];
	public static int MAX2 = 384;
	public int initflag;
	
	public int max() { return MAX2; }
	public void init() {
		if(initflag == 0) {
			initflag = 1;
			for(int i = 0; i < max(); i++) {
				obje1[i] = new Obje1();
				obje1[i].set(m, g, im, input, s);
				obje1[i].init();
			}
		}
		for(int i = 0; i < max(); i++) {
			obje1[i].init();
		}
	}
	public int num_check() {
		int check_on = 0;
		
		for(int i = 0; i < max(); i++) {
			if(obje1[i].on != 0) {
				check_on++;
			}
		}
		return check_on;
	}
	/// <summary>
	/// under_set_flag 1 lifts y by the h that create just set, so the given y is the bottom edge.
	/// With all 384 slots on, nothing is created and 0 is returned.
	/// </summary>
	public int create(float x, float y, int type, int type2, int type3, int under_set_flag, int free1, int free2) {
		int check_on = num_check();
		
		int i;
		
		int num = 0;
		
		if(check_on <= max() - 1) {
			for(i = 0; i < max(); i++) {
				num = i;
				if(obje1[num].on == 0) {
					obje1[num].init();
					obje1[num].on = 1;
					
					obje1[num].x = x;
					obje1[num].y = y;
					obje1[num].type = type;
					obje1[num].type2 = type2;
					obje1[num].type3 = type3;

					obje1[num].num = num;
					
					obje1[num].create();
					
					if(under_set_flag == 1) {
						obje1[num].y = obje1[num].y - obje1[num].h;
					}
					break;
				}
			}
		}
		return num;
	}
	public void all_delete() {
		for(int i = 0; i < max(); i++) {
			if(obje1[i].on != 0) {
				obje1[i].on = 0;
			}
		}
	}
	public void run() {
		for(int i = 0; i < max(); i++) {
			if(obje1[i].on != 0) {
				obje1[i].run();
			}
		}
	}
	/// <summary>
	/// One layer per call for priorities up to 98; larger values draw nothing, unlike
	/// EnemyGroup.draw.
	/// </summary>
	public void draw(int priority) {
		if(priority <= 98) {
			// 指定したプライオリティのみ描画
			for(int i = 0; i < max(); i++) {
				if(obje1[i].on != 0) {
					if(obje1[i].priority == priority) { 
						obje1[i].draw();
					}
				}
			}
		}
	}
}
public class Obje1 : ObjeGroupFinal {
	public int on;
	public int num;
	public float x;
	public float y;
	
	public int w;
	public int h;
	
	public float ax;
	public float ay;
	
	public int type;
	public int type2;
	public int type3;
	public int type4;
	public int priority;
	
	public int tm;

	/// <summary>
	/// Per-type state: free[0] is the one-time latch of save point, goal and gate; free[4], free[5]
	/// and free[7] drive the rising needles; free[6] and freef[3] the sliding needle; free[1] and
	/// free[3] the falling needles; free[5] the move sets.
	/// </summary>
	public int[] free = new int[12];
	public float[] freef = new float[12];

	public int auto_delete_flag;
	public string freestr;
	public float sp;
	public float th;
	
	public int clear;
	public int clear_up_down;
	public int clear_sp;
	public float large = 1;
	
	public int on_wait;

	public int gravity_flag;
	public int earth_link;
	public int back_num;
	public int hit_flag;
	
	public void init() {
		x = 0;
		y = 0;
		on = 0;
		ax = 0;
		ay = 0;
		w = 0;
		h = 0;
		priority = 0;
		type = 0;
		type2 = 0;
		type3 = 0;
		type4 = 0;
		tm = 0;
		for(int i = 0; i <= 12 - 1; i++) {
			free[i] = 0;
			freef[i] = 0;
		}
		sp = 0;
		th = 0;
		clear = 255;
		clear_up_down = 0;
		clear_sp = 8;
		large = 1;
		on_wait = -2;
		auto_delete_flag = 1;

		gravity_flag = 0;
		earth_link = -1;
		back_num = 0;
		hit_flag = 1;
	}
	/// <summary>
	/// w and h come from the image the type draws; OPEN_GATE and types not listed keep w and h at
	/// 0, and priority stays 0 unless set here.
	/// </summary>
	public void create() {
		//クリエイト //生成時にコールされる
		if(type == TEST_OBJE) {
			//自作オブジェクトの処理
			w = 50;
			h = 50;
			gravity_flag = 1;
		}
		if(type == NEEDLE1) {
			w = 100;
			h = 36;
			priority = 6;
		}
		if(type == TREE_1) {
			w = g.Image_size_w(im.loadcheck(2, 1, 0));
			h = g.Image_size_h(im.loadcheck(2, 1, 0));
			gravity_flag = 1;
		}
		if(type == BIG_TREE_1) {
			w = g.Image_size_w(im.loadcheck(2, 3, 0));
			h = g.Image_size_h(im.loadcheck(2, 3, 0));
			gravity_flag = 1;
		}
		if(type == GRASS_1) {
			w = g.Image_size_w(im.loadcheck(2, 5, 0));
			h = g.Image_size_h(im.loadcheck(2, 5, 0));
			gravity_flag = 1;
		}
		if(type == GRASS_2) {
			w = g.Image_size_w(im.loadcheck(2, 6, 0));
			h = g.Image_size_h(im.loadcheck(2, 6, 0));
			gravity_flag = 1;
		}
		if(type == GRASS_3) {
			w = g.Image_size_w(im.loadcheck(2, 7, 0));
			h = g.Image_size_h(im.loadcheck(2, 7, 0));
			gravity_flag = 1;
		}
		if(type == STONE_1) {
			w = g.Image_size_w(im.loadcheck(2, 8, 0));
			h = g.Image_size_h(im.loadcheck(2, 8, 0));
			gravity_flag = 1;
		}
		if(type == WEED_1) {
			w = g.Image_size_w(im.loadcheck(2, 10, 0));
			h = g.Image_size_h(im.loadcheck(2, 10, 0));
			gravity_flag = 1;
		}
		if(type == WEED_2) {
			w = g.Image_size_w(im.loadcheck(2, 11, 0));
			h = g.Image_size_h(im.loadcheck(2, 11, 0));
			gravity_flag = 1;
		}
		if(type == NOTICE) {
			w = g.Image_size_w(im.loadcheck(2, 18, 0));
			h = g.Image_size_h(im.loadcheck(2, 18, 0));
			gravity_flag = 1;
			priority = 7;
		}
		if(type == CROUD_1) {
			w = g.Image_size_w(im.loadcheck(2, 12, 0));
			h = g.Image_size_h(im.loadcheck(2, 12, 0));
		}
		if(type == CROUD_2) {
			w = g.Image_size_w(im.loadcheck(2, 13, 0));
			h = g.Image_size_h(im.loadcheck(2, 13, 0));
		}
		
		if(type == BG_MOUNTAIN_1) {
			priority = 9;
			w = g.Image_size_w(im.loadcheck(2, 25, 0));
			h = g.Image_size_h(im.loadcheck(2, 25, 0));
			back_num = 1;
		}
		if(type == BG_MOUNTAIN_2) {
			priority = 8;
			w = g.Image_size_w(im.loadcheck(2, 26, 0));
			h = g.Image_size_h(im.loadcheck(2, 26, 0));
			back_num = 1;
		}
		if(type == BG_CROUD_1) {
			priority = 9;
			w = g.Image_size_w(im.loadcheck(2, 28, 0));
			h = g.Image_size_h(im.loadcheck(2, 28, 0));
			back_num = 1;
		}
		if(type == BG_CROUD_2) {
			priority = 8;
			w = g.Image_size_w(im.loadcheck(2, 29, 0));
			h = g.Image_size_h(im.loadcheck(2, 29, 0));
			back_num = 1;
		}

		// Save point and goal hit widths are the image width less 48 and less 120.
		if(type == SAVE_POINT) {
			w = g.Image_size_w(im.loadcheck(2, 20, 0)) - 48;
			h = g.Image_size_h(im.loadcheck(2, 20, 0));
			gravity_flag = 1;
		}
		if(type == GOAL_POINT) {
			w = g.Image_size_w(im.loadcheck(2, 22, 0)) - 80 - 40;
			h = g.Image_size_h(im.loadcheck(2, 22, 0));
			gravity_flag = 1;
		}
		if(type == OPEN_GATE) {
			priority = 7;	
		}
		if(type == OVER_LOGO) {
			w = g.Image_size_w(im.loadcheck(3, 1, 0));
			h = g.Image_size_h(im.loadcheck(3, 1, 0));
		}
	}
	public void move() {
		x += m.cos_r(sp, th);
		y += m.sin_r(sp, th);
	}
	public void delete() {
		on = 0;
	}
	public int call_w() {
		return w;	
	}
	public int call_h() {
		return h;	
	}
	public void damage() {
		//ダメージを受けた時の処理
	}
	
	/// <summary>
	/// free[0] makes save point and goal react to the first contact only. A save point touched
	/// while s.tm is below 3 sets the latch without recording, so it records nothing later either;
	/// otherwise the respawn point is x and y + 95.
	/// </summary>
	public void hit_call() {
		//プレイヤーに当たった時に呼び出される
		if(type == SAVE_POINT) {
			if(free[0] == 0) {
				free[0] = 1;
				if(s.tm >= 3) {
					s.stage_create.save_point_x = (int)x;
					s.stage_create.save_point_y = (int)y + 63 + 32;
					
					s.so.se_play(s.so.SE_05);
					s.efg.create(x + 20, y, s.efg.CHECK_POINT, 0,0,0,0);
				}
			}
		}
		if(type == GOAL_POINT) {
			if(free[0] == 0) {
				free[0] = 1;
				if(s.player.goal_event == 0) {
					s.player.ax = 0;
					s.player.goal_event = 1;
				}
			}
		}
	}
	public void run() {
		int camx = (int)(x + s.cam.call_x_positioin());
		int camy = (int)(y + s.cam.call_y_positioin());
		
		// The gate opens once, when the player is within 150 px horizontally and no MEGA_STONE
		// enemy is on, then rises 5 per frame while y is at least -600.
		if(type == OPEN_GATE) {
			if(s.player.on != 0) {
				int d = m.abs((int)(s.player.x - x));
				
				int now_enemy = 0;
				for(int i = 0; i < s.enemy_group.max(); i++) {
					if(s.enemy_group.enemy1[i].on != 0) {
						if(s.enemy_group.enemy1[i].type == s.enemy_group.MEGA_STONE) {
							now_enemy = 1;
							break;
						}
					}
				}
				
				if(free[0] == 0 && d <= 150 && now_enemy == 0) {
					free[0] = 1;
					s.so.se_play(s.so.SE_12);
				}
				if(free[0] == 1) {
					if(y >= -600) {
						y -= 5;
					}
				}
			}
		}
		// Rising needles don't hit (hit_flag 0) until the player overlaps x..x+w horizontally with
		// its bottom within 40 of y; they then hit, play SE_14 once and rise 3 per frame for 16
		// frames, 48 px.
		if(type2 == TRAP_NEEDLE_1 || type2 == TRAP_NEEDLE_2) {
			if(free[4] == 0) {
				hit_flag = 0;	
			}
			if(s.player.x + s.player.call_w() >= x && s.player.x <= x + w && s.player.y + s.player.call_h() >= y - 40 && s.player.y + s.player.call_h() <= y + 40 && free[4] == 0) {
				free[4] = 1;
				hit_flag = 1;
			}
			if(free[4] == 1) {
				hit_flag = 1;
				if(free[7] == 0) {
					free[7] = 1;
					s.so.se_play(s.so.SE_14);
				}
				
				free[5]++;
				int sp = 3;
				if(free[5] <= 16) {
					y -= sp;
				}
			}
			// The sliding needle starts once the player passes x + 300; free[6] goes 0, 1, 2 so
			// the start runs once, SE_10 plays only if camx is within -200..800, and speed 12.6
			// falls 0.32 per frame to 0, about 254 px over 40 frames. freef[3] is 0 before the
			// start, so the x step does nothing until then.
			if(type2 == TRAP_NEEDLE_2) {
				if(s.player.x >= x + 300 && free[6] == 0) {
					free[6] = 1;
					if(camx >= 0 - 200 && camx <= 800) {
						s.so.se_play(s.so.SE_10);
					}
				}
				if(free[6] == 1) {
				
					free[6] = 2;
					freef[3] = 12.6F;
				}
					x += freef[3];
					freef[3] -= 0.32F;
					if(freef[3] < 0) {
						freef[3] = 0;
					}
			}
		}

		// free[1] 2 falls with player gravity and plays SE_10 once via free[3]; free[1] 4 falls
		// the same way but never slower than 3. Both cap speed at 10 and stop moving once y passes
		// 900.
		if(type2 == TRAP_NEEDLE_3){
			if(free[1] == 2) {
				ay += s.player.gravity_y;
				if(free[3] == 0) {
					free[3] = 1;
					
					s.so.se_play(s.so.SE_10);
					
				}
				int speed_max1 = 10;
				if(ay >= speed_max1) {
					ay = speed_max1;
				}
				
				if(y <= 900) {
					y += ay;
				}
			}
			if(free[1] == 4) {
				ay += s.player.gravity_y;
				float speed_min1 = 3;
				if(ay <= speed_min1) {
					ay = speed_min1;
				}
				int speed_max1 = 10;
				if(ay >= speed_max1) {
					ay = speed_max1;
				}
				
				if(y <= 900) {
					y += ay;
				}
			}
		}
		
		// free[1] 2 becomes 3 at once with an upward speed of -13, then falls at 0.8 of player
		// gravity, capped at 10, until y passes 900.
		if(type2 == TRAP_NEEDLE_4){
			if(free[1] == 2) {
				free[1] = 3;
				ay = -13.0F;
			}

			if(free[1] >= 3) {
				ay += s.player.gravity_y * 0.8F;
				int speed_max1 = 10;
				if(ay >= speed_max1) {
					ay = speed_max1;
				}
				if(y <= 900) {
					y += ay;
				}
			}
		}
		
		// Move sets start when free[5] is 1: a speed is set, free[5] goes to 2, and y moves by a
		// speed that decays 0.16 per frame to 0. Starting at 8 that is 50 frames and about 204 px
		// down; TRAP_MOVE_SET_2 starts at 6, and TRAP_MOVE_SET_4 at -9, moving up.
		if(type2 == TRAP_MOVE_SET_1) {
			if(free[5] == 1) {
				ay = 8;
				free[5] = 2;
			}
			if(free[5] == 2) {
				y += ay;
				ay -= 0.16F;
				if(ay <= 0) {
					ay = 0;	
				}
			}
		}
		if(type2 == TRAP_MOVE_SET_2) {
			if(free[5] == 1) {
				ay = 6;
				free[5] = 2;
			}
			if(free[5] == 2) {
				y += ay;
				ay -= 0.16F;
				if(ay <= 0) {
					ay = 0;	
				}
			}
		}
		if(type2 == TRAP_MOVE_SET_4) {
			if(free[5] == 1) {
				ay = -9;
				free[5] = 2;
			}
			if(free[5] == 2) {
				y += ay;
				ay += 0.16F;
				if(ay >= 0) {
					ay = 0;	
				}
			}
		}

		
		// Cleared each frame; holds the ground tile index only on a frame this object lands.
		earth_link = -1;
		
		//////////////////////////
		if(gravity_flag == 1) {
			int i;
			for(i = 0; i < s.earth_group.max(); i++) {
				if(s.earth_group.earth[i].on != 0) {
					if(s.earth_group.earth[i].type == s.earth_group.MAIN_EARTH) {
						// A MAIN_EARTH tile catches the object when their spans overlap and the
						// object's bottom lies between the tile top and 16 px below it; the object
						// is set on top with ay 0 and the scan stops at the first match.
						if(x + call_w() >= s.earth_group.earth[i].x && x <= s.earth_group.earth[i].x + s.earth_group.earth[i].w) {
							if(y + call_h() >= s.earth_group.earth[i].y && y + call_h() <= s.earth_group.earth[i].y + 16) {
						
								y = s.earth_group.earth[i].y - call_h();
								ay = 0;
								earth_link = i;
								break;
							}
						}
					}
				}
			}
		
			// On a landed frame ay is 0 when y moves, so the object stays put; the gravity added
			// afterwards is cleared by the next frame's snap. ay is capped at
			// player.gravity_y_max.
			x += ax;
			y += ay;
			
			float gravity_mul = 1.0F;
			ay += s.player.gravity_y * gravity_mul;
			if(ay > s.player.gravity_y_max) {
				ay = s.player.gravity_y_max;
			}
		}
	}

	public void draw() {
		int camx = (int)(x + s.cam.call_x_positioin());
		int camy = (int)(y + s.cam.call_y_positioin());
		int camx2 = (int)(x + s.cam.call_x_positioin() / 2);
		
		// camx2 halves the camera offset so back_num 1 layers scroll at half speed. && binds
		// tighter than ||, so each edge test uses its own layer's position: the object draws only
		// if x..x+w overlaps 0..game_display_w on screen.
		if(camx + w >= 0 && back_num == 0 || camx2 + w >= 0 && back_num == 1) {
			if(camx <= s.game_display_w && back_num == 0 || camx2 <= s.game_display_w && back_num == 1) {
				if(type == TEST_OBJE) {
					int size_w = w;
					int size_h = h;
					g.sc(40,40,160);
					g.drawRect(camx,camy,size_w,size_h,0,1);
					g.sc(255);
					g.drawRect(camx,camy,size_w,size_h,0,0);
				}
				if(type == NEEDLE1) {
					// One 50 px needle tile per started 50 px of w: w 100 gives i 0 and 1, two
					// tiles; type3 picks image 1 or 2.
					for(int i = 0; i <= (w - 1) / 50; i++) {
						if(type3 == 0) {
							g.drawImage2(im.loadcheck(0, 1, 0), camx - 3 + i * 50, camy - 16);
						}
						if(type3 == 1) {
							g.drawImage2(im.loadcheck(0, 2, 0), camx - 3 + i * 50, camy - 16);
						}
					}
				}
				
				if(type == TREE_1) {
					g.drawImage2(im.loadcheck(2, 1, 0), camx, camy + 4);
				}
				if(type == BIG_TREE_1) {
					g.drawImage2(im.loadcheck(2, 3, 0), camx, camy + 4);
				}
				if(type == GRASS_1) {
					g.drawImage2(im.loadcheck(2, 5, 0), camx, camy + 4);
				}
				if(type == GRASS_2) {
					g.drawImage2(im.loadcheck(2, 6, 0), camx, camy + 4);
				}
				if(type == GRASS_3) {
					g.drawImage2(im.loadcheck(2, 7, 0), camx, camy + 4);
				}
				if(type == STONE_1) {
					g.drawImage2(im.loadcheck(2, 8, 0), camx, camy + 4);
				}
				if(type == WEED_1) {
					g.drawImage2(im.loadcheck(2, 10, 0), camx, camy + 4);
				}
				if(type == WEED_2) {
					g.drawImage2(im.loadcheck(2, 11, 0), camx, camy + 4);
				}
				if(type == NOTICE) {
					g.drawImage2(im.loadcheck(2, 18, 0), camx, camy + 4);
				}
				if(type == CROUD_1) {
					g.drawImage2(im.loadcheck(2, 12, 0), camx, camy + 4);
				}
				if(type == CROUD_2) {
					g.drawImage2(im.loadcheck(2, 13, 0), camx, camy + 4);
				}
				
				if(type == BG_MOUNTAIN_1) {
					g.drawImage2(im.loadcheck(2, 25, 0), camx2, camy + 4);
				}
				if(type == BG_MOUNTAIN_2) {
					g.drawImage2(im.loadcheck(2, 26, 0), camx2, camy + 4);
				}
				if(type == BG_CROUD_1) {
					g.drawImage2(im.loadcheck(2, 28, 0), camx2, camy + 4);
				}
				if(type == BG_CROUD_2) {
					g.drawImage2(im.loadcheck(2, 29, 0), camx2, camy + 4);
				}

				// After the latch, save point and goal draw the next image, 21 and 23.
				if(type == SAVE_POINT) {
					int checkpoint = 20;
					if(free[0] == 1) {
						checkpoint = 21;
					}
					g.drawImage(im.loadcheck(2, checkpoint, 0), camx + w / 2 - 8, camy + h / 2);
				}
				if(type == GOAL_POINT) {
					int checkpoint = 22;
					if(free[0] == 1) {
						checkpoint = 23;
					}
					g.drawImage(im.loadcheck(2, checkpoint, 0), camx + w / 2 - 16 - 4 + 24, camy + h / 2);
				}
				if(type == OPEN_GATE) {
					g.drawImage2(im.loadcheck(2, 24, 0), camx, camy);
				}

				if(type == OVER_LOGO) {
					int anim = 255;
					anim = m.iover(anim, 0, 255);
					
					// The over logo fades out at 4 per frame after game over, clear from frame 64 on.
					if(s.wjg.game_over_tm >= 1) {
						anim = m.iover(255 - s.wjg.game_over_tm * 4, 0, 255);	
					}
					
					g.setClear(anim);
					g.drawImage2(im.loadcheck(3, 1, 0), camx, camy);
					g.setClearre();
				}
			}
		}
	}
}
