using static ImageIndex;

/// <summary>
/// Runs one visual effect whose run and draw both branch on type, so each kind keeps its own script
/// keyed to tm, a counter advanced once per run. create arms an effect after its type and position
/// are set. run advances motion, fading and lifetime. draw renders at camera-offset positions and,
/// when clear is below 255, wraps everything in a g.setClear call. free and freef are scratch slots
/// whose meaning differs per type. An effect leaves play through delete, by its own script or by
/// the auto-delete limit.
/// </summary>
public class Effect : EffectGroupFinal {
	public int[] free = new int[12];
	public float[] freef = new float[12];
	//‚»‚Ì‘¼‚Ì•Ï”
	public int on, num, type, type2, type3, type4, priority;
	public float x,y,large = 1f, ax, ay, sp, th;
	public int tm;
	public int auto_delete_flag;
	public string freestr;
	public int clear, clear_up_down, clear_sp;
	public int on_wait;
	
	//‰Šú‰»
	public void init(){
		// Returns every field to its starting state: clear starts at 255, which draw treats as
		// needing no g.setClear call, and auto-delete is on.
		x = 0;
		y = 0;
		on = ind_OFF;
		ax = 0;
		ay = 0;
		priority = 0;
		type = 0;
		type2 = 0;
		type3 = 0;
		type4 = 0;
		tm = 0;
		for(int i=0;i<free.Length;i++){
			free[i] = 0;
			freef[i] = 0;
		}
		sp = 0;
		th = 0;
		clear = 255;
		clear_up_down = ind_NULL; clear_sp = 8;
		large = 1;
		on_wait = -2;
		auto_delete_flag = ind_ON;
	}
	//íœ
	public void delete(){
		on = ind_OFF;
	}
	//ˆÚ“®
	public void move(){
		x += m.cos_r(sp, th);
		y += m.sin_r(sp, th);
	}
	//ˆÚ“®
	public void clear_move(){
		// Each run shifts clear by clear_sp times clear_up_down, then bounds it through m.iover
		// with 0 and 255; a direction of ind_NULL leaves clear unchanged.
		int addclear_sp = clear_sp;//å‹
		//clear‘¬“x on/off
		if(clear_up_down != ind_NULL){
			clear += addclear_sp * clear_up_down;
			clear = m.iover(clear, 0, 255);
		}
	}
	//clearİ’è
	public void clear_set(int clear, int clear_sp, int clear_up_down){
		// A negative clear keeps the current value, so callers can change only speed and
		// direction.
		if(clear >= 0){
			this.clear = clear;
		}
		this.clear_sp = clear_sp;
		this.clear_up_down = clear_up_down;
	}

	//F‚ğƒZƒbƒg
	public void color_set(int r1, int g1, int b1){
		// Colour occupies free slots 7 to 9, so types that keep their own state in free must leave
		// those three alone.
		free[7] = r1;
		free[8] = g1;
		free[9] = b1;
	}

	//“¯‚¶ƒNƒ‰ƒXw‚©‚çì¬
	public void create(){
		on = ind_ON;
		tm = 0;
	  		// Fake enemies start with ay of -4, so their y first decreases before gravity_y is
	  		// added each run.
	  		if(type == FAKE_ENEMY_01 || type == FAKE_ENEMY_02){
	  			ay = -4;
			}
			if(type == NIGHT_STAR){
				// Night stars recycle themselves in run, so they are exempt from the auto-delete
				// limit.
				auto_delete_flag = ind_OFF;//©“®íœ‚È‚µ
				priority = 9;
			}
	}
	public void run(){
		//‹¤’Ê
		clear_move();
		if(type == WIRE_STAR){
			move();
			// Starts fading at tm 20 and is removed at tm 120.
			if(tm == 20){
				clear_set(255, 16, ind_DOWN);
			}
			if(tm >= 120){
				delete();
			}
		}
  		if(type == FAKE_ENEMY_01 || type == FAKE_ENEMY_02){
			x -= 0.2f;
			// Vertical speed accumulates s.player.gravity_y each run while x drifts left by 0.2;
			// removal happens once y reaches 1000.
			ay += s.player.gravity_y;
			y += ay;
				if(y >= 1000){
					delete();
				}
		}
		if(type == CANNON_FIRE){
			// A type2 of 4 sends the smoke left and any other value sends it right; large shrinks
			// 0.01 per run, so from 1 it is deleted after about 100 runs.
			if(type2 != 4){
				x += 1.2f;
			}
			else{
				x -= 1.2f;
			}

			large -= 0.01f;
			if(large <= 0){
				delete();
			}
		}
		if(type == TREE_STAR){

			if(this.tm == 0){
				// The same random value offsets both x and the heading from 270, and sp grows each
				// run by an increment that starts at 0.2 and itself grows by 0.005.
				int randomAngle = m.rand2(24);
				this.x += randomAngle;
				this.th = 270 + randomAngle;
				freef[0] = 0.2f;
			}
			move();
			
			sp += freef[0]; freef[0] += 0.005f;
			if(this.tm == 20){
				clear_set(255, 12, ind_DOWN);
			}
			if(this.tm == 60){
				delete();
			}
		}
		if(type == PLAYER_STAR){
			move();
			if(tm == 1){
				// At tm 1 the counter jumps ahead to 2 plus m.rand(100), which varies the
				// animation frame tm/4%6 and brings the 480-run auto-delete closer.
				tm = 2 + m.rand(100);
			}
		}
  		if(type == PLAYER_DEFEAT){
  			if(tm == 0){
  				clear_set(255, 16, ind_DOWN);
			}
		}
		if(type == NIGHT_STAR){
			if(tm == 0){
				// free[1] drives the animation in draw, freef[1] scales the drawn size, and
				// free[2] is the draw clear, rising by 2 each run.
				free[1] = m.rand(60);
				freef[1] = m.rand(0.6f) + 0.8f;
			}
			free[1] ++;
			free[2] += 2;
			free[2] = m.iover(free[2], 0, 255);
			
			// Once past -100 the star reappears beyond 840 with a new type2; a tm of -1 becomes 0
			// after the increment below, so the tm 0 setup reruns on the next run.
			if(x <= -100){
				x = 840 + m.rand(300);
				y = m.rand(360);
				type2 = m.rand(7);
				tm = -1;
			}
		}
		if(type == CHECK_POINT){
			if(tm == 0){
				// Fades in from 0 while rising: the speed starts at 2 and loses 0.05 per run, so
				// the climb stops after 40 runs, about 41 units up; fade-out starts at tm 90, and
				// draw deletes it at 160.
				clear_set(0, 16, ind_UP);
				freef[0] = 2f;
			}
			y -= freef[0]; freef[0] -= 0.05f; if(freef[0] < 0){freef[0] = 0;}
			if(tm == 90){
				clear_set(255, 8, ind_DOWN);
			}
		}
		if(type == JUMP_STAR){
			if(tm == 0){
				free[1] = m.rand(60);
				th = 240 + m.rand2(40);
				sp = 0.3f + m.rand(3.6f);
				free[2] = m.rand(1);
				// tm restarts at 1 plus m.rand(20), so each star skips a random part of its 60-run
				// life before the fade at tm 40.
				tm = 1 + m.rand(20);
			}
			if(tm == 40){
				clear_set(255, 12, ind_DOWN);
			}
			if(tm == 60){
				delete();
			}
			move();
			free[1] ++;
		}
		//auto delete
		if(this.auto_delete_flag == ind_ON){
			// 480 runs is the lifetime cap for any type that keeps auto_delete_flag on.
			if(this.tm >= 240*2){
				delete();
			}
		}
		// tm advances only here, after the type scripts, so the tm 0 branches run exactly once for
		// a freshly created effect.
		tm ++;
	}

	public void draw(){//“–‚½‚è”»’è‚È‚µ no_check_flag at 1
		//‹¤’Ê
		if(clear < 255){
		g.setClear(clear);
		}
		//camŒv‰º
  		int draw_x = (int)x;
		// draw_x2 and draw_y include the camera offsets; only WIRE_STAR uses draw_x, which is x
		// without the camera.
		int draw_x2 = (int)(x + s.cam.call_x_positioin());
		int draw_y = (int)(y + s.cam.call_y_positioin());

		if(type == WIRE_STAR){
			// Six frames, each held for four runs: tm 9 gives frame 2.
			int imgno = tm/4%6;
			g.drawImage(im.loadcheck(ind_IMG_eff00, 20+type2, imgno), draw_x, draw_y, 0.8f, th);
		}
		if(type == FAKE_ENEMY_01){
			g.drawImage2(im.loadcheck(ind_IMG_efd00, 17, 0), draw_x2, draw_y);
		}
		if(type == FAKE_ENEMY_02){
			g.drawImage2(im.loadcheck(ind_IMG_efd00, 19, 0), draw_x2, draw_y);
		}
		if(type == CANNON_FIRE){
			// Smoke is skipped at tm 0 and drawn at a fixed clear of 180, at 0.4 times its current
			// large.
			if(tm >= 1){
			g.setClear(180);
			g.drawImage(im.loadcheck(ind_IMG_efd00, 26, 0), draw_x2, draw_y, large * 0.4f ,0);
			g.setClearre();
			}
		}

		if(type == TREE_STAR){
			if(tm >= 1){
			int imgno = tm/4%6;
			g.drawImage(im.loadcheck(ind_IMG_eff01, 16, imgno), draw_x2, draw_y, large, 0);
			}

		}
		if(type == PLAYER_STAR){
			if(tm >= 1){
			int imgno = tm/4%6;
			g.drawImage(im.loadcheck(ind_IMG_eff01, 15, imgno), draw_x2, draw_y, large, 0);
			}
		}
		if(type == PLAYER_DEFEAT){
			if(tm >= 1){
			g.drawImage2(im.loadcheck(ind_IMG_eff00, 0, 6), draw_x2-3-1-6, draw_y-3-3-6);
			}
		}
		if(type == NIGHT_STAR){
		// Drawn only for x between 20 and 820, at raw x and y with no camera offset; the animation
		// runs at a third of free[1], so free[1] 30 gives tm 10 and frame 2, and frames 0 to 2
		// shift one pixel left.
		if(x >= 20 && x <= 820){
			int tm = free[1]/3;
			if(tm >= 1){
				int imgno = tm/4%6;
				int addx = 0;
				if(imgno <= 2){
					addx = -1;
				}
				float large = 0.5f * freef[1];
				g.setClear(free[2]);
				g.drawImage(im.loadcheck(ind_IMG_eff01, 21 + type2, imgno), (int)x + addx, (int)y, large, 0);
				// Restores this effect's own clear after drawing with free[2].
				g.setClear(this.clear);
			}
			}
		}
		if(type == CHECK_POINT){
			g.drawImage(im.loadcheck(ind_IMG_eff01, 2, 0), draw_x2, draw_y, large, 0);
			// The checkpoint is deleted here in draw, so its removal depends on draw being called.
			if(tm >= 160){
				delete();
			}
		}
		if(type == JUMP_STAR){
			int tm = free[1]/3;
			this.large = 1;
			if(tm >= 1){
				int imgno = tm/4%6;
				g.drawImage(im.loadcheck(ind_IMG_eff01, 22, imgno), draw_x2, draw_y, large, 0);
			}
		}

		if(type == STAGE_CLEAR){
			 // The banner switches off auto-delete from draw and is removed once tm reaches 1000.
			 auto_delete_flag = ind_OFF;

			int tm = this.tm;
			int clear_draw_y = 160;
			if(tm >= 0){
				
				// clear is tm*8-40 bounded to 0..255, so it is 0 up to tm 5, 40 at tm 10 and full
				// by about tm 37; the angle argument of m.sin_r is capped at 90, reached at tm 60.
				int clear = m.iover((tm * 8) - 40, 0, 255);
				float large = 2f + m.sin_r(1f, m.iover((tm * 3/2), 0, 90));
				g.setClear(clear);
				g.drawImage(im.loadcheck(ind_IMG_eff01, 3, 0), s.game_display_w/2, clear_draw_y, large*1f , 0);
				g.setClearre();
			}
			if(this.tm >= 1000){
				delete();
			}
		}//stage_clear

		//‹¤’Ê
		if(clear < 255){
			// Matches the setClear at the top of draw.
			g.setClearre();
		}
	}
}
