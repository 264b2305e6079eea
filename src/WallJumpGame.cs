/*
 * Runs one stage: game_reset rebuilds every subsystem and picks background and BGM from
 * s.game_level, run updates them while s.game_run_on_off is 1, and draw layers them and adds the
 * game-over screen, logo and pause button. game_over_tm and goal_tm are frame counters shared by
 * run and draw: negative is idle, game_over_set or goal_set start them at 0, and run counts them
 * up and triggers the music, retry, title and ending steps from their values.
 */
using DxLibDLL;

public class WallJumpGame : SetVoid {
	public int stage_bg_type = 1;
	public int game_over_tm = -1;
	public int goal_tm = -1;
	
	public int logo_draw_flag;
	/// <summary>
	/// Crossfade progress: 0 is idle, and 1 to 255 is the alpha of the next background drawn over
	/// the current one.
	/// </summary>
	public float stage_color_clear;
	
	public void init() {
		game_over_tm = -100;
		goal_tm = -1;
		logo_draw_flag = 1;
	}
	public void game_reset() {
		s.cam.init();
		s.player.init();
		s.earth_group.init();
		s.obje_group.init();
		s.enemy_group.init();
		s.efg.init();
		s.stage_create.init();
		game_over_tm = -100;
		goal_tm = -1;
		// Chosen after all the init calls, so the player.x tests below read the position those
		// calls leave. Level 2 at x 2500 gets type 1; level 3 there gets type 2 with stars; level
		// 9999 always gets type 2.
		stage_bg_type = 0;
		
		s.efg.init();
		
		if(s.game_level == 3) {
			stage_bg_type = 1;	
		}
		
		if(s.player.x >= 2300 && s.game_level == 2) {
			stage_bg_type = 1;	
		}

		if(s.player.x >= 2300 && s.game_level == 3) {
			stage_bg_type = 2;
			s.stage_create.star_create(0);
		}
		
		if(s.game_level == 9999) {
			stage_bg_type = 2;	
			s.stage_create.star_create(0);
		}
		// Levels other than 1, 2, 3 and 9999 start no BGM here.
		int bgm_wait_tm = 40;
		if(s.game_level == 1) {	
			s.so.bgm_load_and_play(s.so.STAGE_1, bgm_wait_tm);
		}
		if(s.game_level == 2) {	
			s.so.bgm_load_and_play(s.so.STAGE_2, bgm_wait_tm);
		}
		if(s.game_level == 3) {	
			s.so.bgm_load_and_play(s.so.STAGE_3, bgm_wait_tm);
		}
		if(s.game_level == 9999) {	
			s.so.bgm_load_and_play(s.so.GAME_CLEAR, bgm_wait_tm);
		}
	}
	public void game_over_set() {
		game_over_tm = 0;	
	}
	public void goal_set() {
		goal_tm = 0;	
	}
	public void run() {
		if(s.debug_on == ImageIndex.IND_ON) {
			if(input.rinput(1, input.INPUT_Z) == 1) {
				s.player.invisible_flag = 0;	
			}
			if(input.rinput(1, input.INPUT_X) == 1) {
				s.player.x = 10000;
			}
			// C forces one damage_call with invisible_flag cleared, then puts the saved flag back.
			if(input.rinput(1, input.INPUT_C) == 1) {
				int mem_invi = s.player.invisible_flag;
				s.player.invisible_flag = 0;
				
				s.player.damage_call();
				
				s.player.invisible_flag = mem_invi;
			}
		}
		if(s.gametype == s.GAMETYPE_MAIN) {
			// The pause toggle is live only while both timers are idle or at 0, and never on level
			// 9999.
			if(game_over_tm <= 0 && goal_tm <= 0) {
				int t_x = s.ti.touch_x_per2_change();
				int t_y = s.ti.touch_y_per2_change();
				int btn_x = s.button_point_memo.call_x(s.button_point_memo.TITLE_PAUSE_START);
				int btn_y = s.button_point_memo.call_y(s.button_point_memo.TITLE_PAUSE_START);
				int btn_w = s.button_point_memo.call_w(s.button_point_memo.TITLE_PAUSE_START);
				int btn_h = s.button_point_memo.call_h(s.button_point_memo.TITLE_PAUSE_START);
				
				if(s.game_level <= 9998) {
					if(m.rect_decision(t_x, t_y, btn_x, btn_y, btn_w, btn_h) == 1) {
						if(s.ti.push_check() == 1) {
							if(s.game_run_on_off == 0) {
								s.game_run_on_off = 1;
							} else {
								s.game_run_on_off = 0;
							}
							s.ti.input_wait = 1;
						}
					}
				}
			}
		}
		///////////////////////////////////////
		if(s.game_run_on_off == 1) {
			s.ti.push_check();
		
			s.player.run();
			s.earth_group.run();
			s.obje_group.run();
			s.enemy_group.run();
			s.stage_create.run();
			
			///////////////////////////////////////
			if(game_over_tm >= 0) {
				if(s.game_level <= 9998) {
					if(game_over_tm == 1) {
						s.so.bgm_fade_out(18);
					}
					if(game_over_tm == 21) {
						s.so.bgm_load_and_play(s.so.MISS_TAKE, 1);
					}
				}
				if(game_over_tm >= 60) {
					int t_x = s.ti.touch_x_per2_change();
					int t_y = s.ti.touch_y_per2_change();
					int btn_x = s.button_point_memo.call_x(s.button_point_memo.TITLE_BACK);
					int btn_y = s.button_point_memo.call_y(s.button_point_memo.TITLE_BACK);
					int btn_w = s.button_point_memo.call_w(s.button_point_memo.TITLE_BACK);
					int btn_h = s.button_point_memo.call_h(s.button_point_memo.TITLE_BACK);
					if(m.rect_decision(t_x, t_y, btn_x, btn_y, btn_w, btn_h) == 1) {
						if(s.ti.pull_check() == 1) {
							s.ti.input_wait = 60;
							s.fade_control.create(s.fade_control.FADE_WAIT_60, 1, 0, 0);
							s.wait_action.waitactset2(s.wait_action.TITLE_RECALL, 60);
							s.so.bgm_fade_out();
							s.so.se_play(s.so.SE_03);
						}
					}
					// Any other release stops the BGM and restarts the level; the back button's
					// input_wait makes this check answer 0 for its own release.
					if(s.ti.pull_check() == 1) {
						s.so.bgm_stop();
						game_reset();
					}
				}
				// A retry's game_reset sets -100 before this increment, leaving -99, so this block
				// stays off.
				game_over_tm++;
			}
			if(goal_tm >= 0) {
				// From goal frame 80, a release fades out and, after 60 frames, calls the ending
				// after level 3 and the title after any other level.
				if(goal_tm >= 80 && s.ti.pull_check() == 1) {
					s.fade_control.create(s.fade_control.FADE_WAIT_60, 1, 0, 0);
					if(s.game_level != 3) {
						s.wait_action.waitactset2(s.wait_action.TITLE_RECALL, 60);
					} else {
						s.wait_action.waitactset2(s.wait_action.ENDING_CALL, 60);
					}
				}
				goal_tm++;
				
			}
			///////////////////////////////////////
			if(stage_color_clear >= 1) {
				stage_color_clear += 1.3F;
				if(stage_color_clear >= 255) {
					stage_color_clear = 0;
					stage_bg_type++;
				}
			}
		}
	}
	public void draw() {
		// Background is group 0 image 20 + stage_bg_type stretched to the display; during a
		// crossfade image 21 + stage_bg_type is drawn over it at alpha stage_color_clear.
		g.drawImage2( im.loadcheck(0, 20 + stage_bg_type, 0), 0, 0, s.game_display_w, s.game_display_h);
		if(stage_color_clear >= 1 && stage_color_clear <= 255) {
			int clear = (int)stage_color_clear;
			g.setClear(clear);
			g.drawImage2( im.loadcheck(0, 20 + stage_bg_type + 1, 0), 0, 0, s.game_display_w, s.game_display_h);
			g.setClearre();
		}
		// Back to front: layer 9 effects and objects, objects 8 and 7, ground 3 to 1, objects 6,
		// ground 0, objects 0, every enemy (99 draws all), then player and stage builder.
		s.efg.draw(9);
		s.obje_group.draw(9);
		s.obje_group.draw(8);
		s.obje_group.draw(7);
		s.earth_group.draw(3);
		s.earth_group.draw(2);
		s.earth_group.draw(1);
		s.obje_group.draw(6);
		s.earth_group.draw(0);
		s.obje_group.draw(0);
		s.enemy_group.draw(99);
		s.player.draw();
		s.stage_create.draw();
		
		if(s.game_level <= 9998) {
			if(game_over_tm >= 0) {
				int shift_y = 20;
				
				// Title fades in from frame 6 and is full from frame 37 (tm * 8 - 40 clamped to
				// 0..255); scale is 2 plus sin_r(1, angle), the angle tm * 3 / 2 held at 90 from
				// frame 60.
				int anim = m.iover(game_over_tm * 8 - 40, 0, 255);
				float scale = 2 + m.sin_r(1, m.iover(game_over_tm * 3 / 2, 0, 90));
				
				g.setClear(anim);
				
				int move = 0;
				g.drawImage(im.loadcheck(1, 0, 0), s.game_display_w / 2, 140 - move * 40 + shift_y, scale * 1.0F, 0);
				
				g.setClearre();
				
				// Second image fades in from frame 61 to full at 124 and bobs by sin_r(10, tm).
				int anim2 = m.iover(game_over_tm * 4 - 240, 0, 255);
				float scale2 = 1.0F;
				
				g.setClear(anim2);
				
				int move2 = (int)m.sin_r(10, game_over_tm);
				g.drawImage(im.loadcheck(3, 9, 0), s.game_display_w / 2, 280 + move2 + shift_y, scale2 * 1.0F, 0);
				
				g.setClearre();
				

				// Back button, full from frame 64, sits at the TITLE_BACK rectangle that run tests
				// for release.
				int anim3 = m.iover(game_over_tm * 4, 0, 255);
				float scale3 = 1 - m.sin_r(1, m.iover(game_over_tm * 3 / 2, 0, 90));
				
				g.setClear(anim3);
				
				int btn_x = s.button_point_memo.call_x(s.button_point_memo.TITLE_BACK);
				int btn_y = s.button_point_memo.call_y(s.button_point_memo.TITLE_BACK);
				int btn_w = s.button_point_memo.call_w(s.button_point_memo.TITLE_BACK);
				int btn_h = s.button_point_memo.call_h(s.button_point_memo.TITLE_BACK);
				
				g.drawImage2(im.loadcheck(4, 7, 0), btn_x, btn_y, 0.8F);
				
				g.setClearre();	
				
				g.sc(255);
				
				
				int btn_2_x = s.button_point_memo.GAME_OVER_RETRY;
				int btn_2 = s.button_point_memo.call_x(btn_2_x);
				int btn_2_y = s.button_point_memo.call_y(btn_2_x);
				int btn_2_w = s.button_point_memo.call_w(btn_2_x);
				int btn_2_h = s.button_point_memo.call_h(btn_2_x);
			}
		}
		
		if(s.game_level <= 9998) {
			if(s.gametype == s.GAMETYPE_MAIN && logo_draw_flag == 1) {
				int logo_num = 0;
				
				if(s.game_level == 1) {
					logo_num = 0;
				}
				if(s.game_level == 2) {
					logo_num = 1;
				}
				if(s.game_level == 3) {
					logo_num = 2;
				}
	
				g.drawImage(im.loadcheck(3, 0, logo_num), s.game_display_w / 2, 24, 0.8F, 0);
			}
			if(s.gametype == s.GAMETYPE_MAIN) {
				if(game_over_tm <= 0 && goal_tm <= 0) {
				
					int btn_x = s.button_point_memo.call_x(s.button_point_memo.TITLE_PAUSE_START);
					int btn_y = s.button_point_memo.call_y(s.button_point_memo.TITLE_PAUSE_START);
					int btn_w = s.button_point_memo.call_w(s.button_point_memo.TITLE_PAUSE_START);
					int btn_h = s.button_point_memo.call_h(s.button_point_memo.TITLE_PAUSE_START);
	
	
					if(s.game_run_on_off == 0) {
						g.drawImage2(im.loadcheck(4, 5, 1), btn_x, btn_y, 0.5F);
					}
					if(s.game_run_on_off == 1) {
						g.drawImage2(im.loadcheck(4, 5, 0), btn_x, btn_y, 0.5F);
					}
				}
			}
		}
		
		if(s.debug_draw == ImageIndex.IND_ON) {
			g.sc(255);
			if(s.player.damage_flag == 1) {
				g.str2("Hit!", 300, 152);
			}
			var camx = s.cam.x;
			var camy = s.cam.y;
			g.sc(255);
			g.str2("cam_x :" + camx, 300, 320);
			g.str2("cam_y :" + camy, 300, 344);

			g.sc(255);
			g.str2("earth : " + s.earth_group.num_check(), 300, 200);
			g.str2("obje  : " + s.obje_group.num_check(), 300, 224);
			g.str2("effect: " + s.efg.num_check(), 300, 248);
			
		}
	}
}
