/// <summary>
/// Player keeps the character's state and runs it each frame. init places it at a default spot,
/// near the save point, or at the run start. In the main game, run reads input and applies
/// auto-run, jumps and gravity. It then tests the body against earth, object and enemy lists and
/// drives the scripted camera scroll and the goal sequence. draw picks a sprite frame from
/// jump_count, move_tm and damage_tm. scroll1 and star_move keep the camera and NIGHT_STAR effects
/// in step, and damage and wall_hit both go through damage_call, which acts only when
/// invisible_flag is 0.
/// </summary>
public class Player : SetVoid{ //pc設定
/// <summary>
/// Set to 0 by falling far below the screen or by damage_call; run's main update and draw both skip
/// the player while it is 0.
/// </summary>
public int on;//0。無　1。有
public float x;
public float y;
public float ax;
public float ay;
public int earth_flag;
/// <summary>
/// 0 means standing, 1 means airborne with one jump left, 2 means both jumps used; the value 100
/// from init matches neither jump branch until a landing resets it.
/// </summary>
public int   jump_count         ;
/// <summary>
/// Frames since the last jump start, or -1 when idle; holding adds lift only while it is 12 or
/// less, and release sets it to 100.
/// </summary>
public int   jump_tm            ;
public int   hit_flag_debug     ;
public int   damage_flag        ;
/// <summary>
/// Index of the earth piece landed on this frame, or -1; the goal sequence waits for it before
/// walking off.
/// </summary>
public int   earth_link         ;
public int   move_tm            ;
public int   damage_tm          ;
/// <summary>
/// 0 is normal play, 1 runs the scripted scroll in place of the normal update, and 2 means it
/// finished (normal update resumes, but scroll1 is no longer called from run).
/// </summary>
public int   special_camera_scroll_flag;
public int   special_camera_scroll_tm;
/// <summary>
/// 0 is no goal; any value from 1 runs the goal timeline and blocks input, and run sets it to 2
/// once the walk-off starts.
/// </summary>
public int   goal_event;
public int   goal_event_tm;
public float ax2;
//定数
public int invisible_flag = 1;//0。無視しない　1。無視する
public int wire_ok_r = 20;
/// <summary>
/// Added to ay every frame and capped by gravity_y_max; a first jump at ay -6 with no hold takes 25
/// frames to reach 0.
/// </summary>
public float gravity_y = 0.24f;
public int gravity_y_max = 10;

/// <summary>
/// Save point data overrides the default spot; with game_start 1 and no save point the player
/// starts at (-40, 360) and can die.
/// </summary>
public void init(){
	on = 1;
	x = -400;//消す位置
	y = -9999999;
	x = 160;
	y = 200;
	ax2 = 0;
	if (s.stage_create != null){
		if (s.stage_create.save_point_x >= 1){
			x = s.stage_create.save_point_x - 40;
			y = s.stage_create.save_point_y - 10;
			// star_move does nothing while s.tm is below 5, so resetting it before scroll1 keeps
			// stars still during this camera jump.
			s.tm = 0;
			this.scroll1();
		}
	}
	if (s.game_start == 1){
		if (s.stage_create != null){
			if (s.stage_create.save_point_x <= 0){
				x = -40;
				y = 360;
			}
		}
		// Switches from the fixed floor at 440 to the fall-death line at 540 and lets damage_call
		// act.
		invisible_flag = 0;
	}
	ax = 0;
	ay = 0;
	jump_count = 100;
	jump_tm = -1;
	move_tm = 0;
	damage_tm = -1;
	earth_link = -1;
	special_camera_scroll_flag = 0;
	special_camera_scroll_tm = 0;
	goal_event = 0;
	goal_event_tm = 0;
}
/// <summary>
/// Sets free[0] on every active SAVE_POINT object left of save_point_x + 100, e.g. a save at 1000
/// marks objects with x below 1100; stage_create is read without a null check, so it must be set.
/// </summary>
public void save_point_update(){
	for (int i = 0; i < s.obje_group.max(); i++){
		if (s.obje_group.obje1[i].on != 0){
			if (s.obje_group.obje1[i].type == s.obje_group.SAVE_POINT){
				if (s.stage_create.save_point_x + 100 > s.obje_group.obje1[i].x){
					s.obje_group.obje1[i].free[0] = 1;
				}
			}
		}
	}
}
/// <summary>
/// The 36 by 64 body box used by every collision test and the debug rectangle.
/// </summary>
public int call_w(){
	return 36;
}
public int call_h(){
	return 64;
}
public void run(){
	if (s.gametype == s.GAMETYPE_MAIN){//ゲーム
		if (on != 0){
			int dx = (int)((this.x + s.cam.call_x_positioin()));
			// The normal update also runs during the first three frames of s.tm regardless of the
			// scroll state.
			if (this.special_camera_scroll_flag == 0 || this.special_camera_scroll_flag == 2 || s.tm <= 3){
				int dy = (int)((this.y + s.cam.call_y_positioin()));
				// Only clears on; the rest of this frame's update still runs.
				if (dy >= s.game_display_h + 240){
					on = 0;
				}
				damage_flag = 0;
				int jump_start1 = 0;
				int jump_hold1 = 0;
				if (s.ti.push_check() == 1){
					jump_start1 = 1;
				}
				if (s.ti.touch_check() == 1){
					jump_hold1 = 1;
				}
				int earth_check_flag = 0;
				// Input and jumps are blocked at game_level 9999 and up or during the goal, but
				// movement and collisions below still run.
				if (s.game_level <= 9998 && this.goal_event == 0){
					int keep_flag = 0;
					float keep_spd = 0.2f;
					if (s.game_start == 0){
						if (s.debug_on == ImageIndex.IND_ON){
							if (input.rinput(0,input.LEFT) == 1){
								ax -= keep_spd;
								keep_flag = 1;
							}
							if (input.rinput(0,input.RIGHT) == 1){
								ax += keep_spd;
								keep_flag = 1;
							}
						}
					} else if (s.game_start == 1){
						float limit_spd = 2.75f;
						// ax2 rises 0.075 per frame to 2.75, reaching the cap after 37 frames, and
						// is added to x apart from ax.
						ax2 = m.iover(ax2 + 0.075f, 0, limit_spd);
						if (goal_event == 0){x += ax2;};
					}
					if (s.debug_on == ImageIndex.IND_ON){
						if (input.rinput(1,input.UP) == 1){
							jump_start1 = 1;
						}
						if (input.rinput(0,input.UP) == 1){
							jump_hold1 = 1;
						}
					}
					float ax_limit = 5;
					if (ax >= ax_limit){ax = ax_limit;}
					if (ax <= -ax_limit){ax = -ax_limit;}
					// Ground friction when no key is held: ax steps 0.2 toward zero and snaps to 0
					// inside ±0.1, e.g. 0.5, 0.3, 0.1, 0.
					if (jump_count == 0 && keep_flag == 0){
						float keep_v_spd = 0.2f;
						if (ax > keep_v_spd / 2){ax -= keep_v_spd;
						}else if (ax < -keep_v_spd / 2){
							ax += keep_v_spd;
						}else{
							ax = 0;
						}
					}
					if (this.special_camera_scroll_flag == 0){
						this.scroll1();
					}
					// The second jump needs jump_count 1, which the ground pass also leaves after
					// walking off an edge, so one air jump stays available.
					if (jump_start1 == 1){
						if (jump_count == 0){
							jump_count++;
							y-=2;
							ay = -6.0f;
							jump_tm = 0;
							s.so.se_play(s.so.SE_01);
						}else if (jump_count == 1){
							jump_count++;
							ay = -5;
							jump_tm = 0;
							s.so.se_play(s.so.SE_02);
						}
					}
					// Starting from jump_tm 0, the boost applies on 13 frames, adding up to -4.16
					// to ay.
					if (jump_hold1 == 1){
						if (jump_count >= 1 && jump_count <= 2){
							if (jump_tm <= 12){
								ay -= 0.32f;
							}
						}
					}
					
					if (s.ti.pull_check() == 1){jump_tm = 100;}
					if (jump_tm >= 0){jump_tm++;}
				}
				x += ax;
				y += ay;
				// dy was taken before this frame's move.
				if (dy >= 700 + s.cam.call_y_positioin()){
					ay = -8.0f;
				}
				if (earth_check_flag == 0){
					// earth_check_flag stays 0 in this method, so gravity is added every frame
					// here.
					ay = ay + this.gravity_y;
				}
				if (ay > this.gravity_y_max){
					ay = this.gravity_y_max;
				}
				//デバッグ用
				if (this.invisible_flag == 1){
					// Fixed floor at y 440 that acts as ground while invisible_flag is 1.
					int floor1 = 430 + 10;
					if (y >= floor1){
						y = floor1;
						ay = 0;
						jump_count = 0;
						jump_tm = -1;
					}
				}
				if (this.invisible_flag == 0){
					int lose_y1 = 540;
					if (y >= lose_y1){
						y = lose_y1;
						this.damage();
					}
				}
				//地面の処理
				if (jump_count == 0){
					// Marks the player airborne; the landing test below resets it to 0 only if
					// feet meet an earth top this frame.
					jump_count = 1;
				}
				earth_link = -1;
				for (int i = 0; i < s.earth_group.max(); i++){
					if (s.earth_group.earth[i].on != 0){
						int hori_check_sp1;
						// A wall kills when the body's right edge is inside its 16-pixel left
						// band, with 4 pixels trimmed from the body's top and bottom.
						if (s.earth_group.earth[i].type == s.earth_group.WALL_1){
							hori_check_sp1 = 4;
							if (x + call_w() >= s.earth_group.earth[i].x){
								if (x + call_w() <= s.earth_group.earth[i].x + 16){
									if (y + call_h() - hori_check_sp1 >= s.earth_group.earth[i].y){
										if (y + hori_check_sp1 <= s.earth_group.earth[i].y + s.earth_group.earth[i].h){
											wall_hit();
										}
									}
								}
							}
						}
						if (s.earth_group.earth[i].type == s.earth_group.MAIN_EARTH || s.earth_group.earth[i].type == s.earth_group.WALL_1 || s.earth_group.earth[i].type == s.earth_group.LIFT_1){
							if (s.earth_group.earth[i].type2 != s.earth_group.FALL_MOVE){
								// Landing needs ay of 0 or more and feet within the top 16 pixels;
								// feet end 1 pixel inside, e.g. earth y 400 gives y 337.
								if (ay >= 0){
									if (x + call_w() >= s.earth_group.earth[i].x ){
										if (x <= s.earth_group.earth[i].x + s.earth_group.earth[i].w ){
											if (y + call_h() >= s.earth_group.earth[i].y ){
												if (y + call_h() <= s.earth_group.earth[i].y + 16){
													y = s.earth_group.earth[i].y - call_h() + 1;
													ay = 0;
													jump_count = 0;
													jump_tm = -1;
													earth_link = i;
													// Trigger zone is inset 40 per side, or widened 20
													// for LIFT_1; earth at x 100 width 200 needs x + 36
													// of at least 140 and x at most 260.
													int hori_he1 = 40;
													if (s.earth_group.earth[i].type == s.earth_group.LIFT_1){hori_he1 = -20;}
													if (x + call_w() >= s.earth_group.earth[i].x + hori_he1){
														if (x <= s.earth_group.earth[i].x + s.earth_group.earth[i].w - hori_he1){
															if (s.earth_group.earth[i].type2 == s.earth_group.PITFALL_1
															 || s.earth_group.earth[i].type2 == s.earth_group.PITFALL_2
															  || s.earth_group.earth[i].type2 == s.earth_group.UP_1
															   || s.earth_group.earth[i].type2 == s.earth_group.UP_2){
																s.earth_group.earth[i].free[0] = 1;
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
						// A full body overlap with a TRAP_AREA whose trap_on is 0 calls trap_call.
						if (s.earth_group.earth[i].type == s.earth_group.TRAP_AREA){
							int hit_sp1 = 0;
							int hit_range1 = 0;
							if (s.earth_group.earth[i].trap_on == 0){
							if (x + call_w() >= s.earth_group.earth[i].x + hit_range1){
								if (x <= s.earth_group.earth[i].x + s.earth_group.earth[i].w - hit_range1){
									int hit_v_x1 = 0;
									if (y + call_h() - hit_sp1 >= s.earth_group.earth[i].y + hit_v_x1){
										if (y + hit_sp1 <= s.earth_group.earth[i].y + s.earth_group.earth[i].h + hit_v_x1){
											s.earth_group.earth[i].trap_call();
										}
									}
								}
							}
							}
						}
					}
				}
				//オブジェクトの処理
				for (int i = 0; i < s.obje_group.max(); i++){
					if (s.obje_group.obje1[i].on != 0){
						if (s.obje_group.obje1[i].hit_flag != 0){//ダメージ系
							int hit_sp1;
							int y_kesa1 ;
							int range1 ;
							// NEEDLE1 ignores its bottom 24 pixels; type3 1 narrows the right side
							// by 6 and shifts the body test 16 up.
							if (s.obje_group.obje1[i].type == s.obje_group.NEEDLE1){
								hit_sp1 = 4;
								range1=0;
								y_kesa1=0;
								if (s.obje_group.obje1[i].type3 == 1){
									range1 = -6;
									y_kesa1 = -16;
								}
								if (x + call_w() + range1 >= s.obje_group.obje1[i].x){
									if (x <= s.obje_group.obje1[i].x + s.obje_group.obje1[i].w + range1){
										if (y + call_h() - hit_sp1 + y_kesa1 >= s.obje_group.obje1[i].y){
											if (y + hit_sp1 + y_kesa1 <= s.obje_group.obje1[i].y + s.obje_group.obje1[i].h - 24){
												this.damage();
												s.so.se_play(s.so.SE_19);
											}
										}
									}
								}
							}
							// Every hit_flag object gets hit_call on overlap with its box shifted
							// 8 down.
							int hit_v_x2 = 0;
							int hit_range2 = 0;
							if (x + call_w() >= s.obje_group.obje1[i].x + hit_range2){
								if (x <= s.obje_group.obje1[i].x + s.obje_group.obje1[i].w - hit_range2){
									int hit_sp3 = 8;
									if (y + call_h() - hit_v_x2 >= s.obje_group.obje1[i].y + hit_sp3){
										if (y + hit_v_x2 <= s.obje_group.obje1[i].y + s.obje_group.obje1[i].h + hit_sp3){
											s.obje_group.obje1[i].hit_call();
										}
									}
								}
							}
						}
					}
				}
				//敵ヒット
				for (int i = 0; i < s.enemy_group.max(); i++){
					if (s.enemy_group.enemy1[i].on != 0){
						if (s.enemy_group.enemy1[i].type == s.enemy_group.ENEMY_1
						 || s.enemy_group.enemy1[i].type == s.enemy_group.ENEMY_2
						  || s.enemy_group.enemy1[i].type == s.enemy_group.SWITCH_1
						   || s.enemy_group.enemy1[i].type == s.enemy_group.SAVE_POINT_FAKE_1){
							int hit_v_x1 = 0;
							int hit_range1 = 0;
							if (x + call_w() >= s.enemy_group.enemy1[i].x + hit_range1){
								if (x <= s.enemy_group.enemy1[i].x + s.enemy_group.enemy1[i].w - hit_range1){
									// A stomp needs the feet within a 24-pixel band starting 4
									// below the enemy top; feet are placed at that line and ay
									// becomes -6.
									int stomp_offset_y = 4;
									if (y + call_h() - hit_v_x1 >= s.enemy_group.enemy1[i].y + stomp_offset_y){
										if (y + call_h() + hit_v_x1 <= s.enemy_group.enemy1[i].y + 24 + stomp_offset_y){
											s.enemy_group.enemy1[i].damage();
											y = s.enemy_group.enemy1[i].y + stomp_offset_y - call_h();
											ay = -6.0f;
											if (s.enemy_group.enemy1[i].type != s.enemy_group.SWITCH_1){
												s.so.se_play(s.so.SE_04);
											}else{
												s.so.se_play(s.so.SE_21);
											}
										}
									}
								}
							}
						}
						// hit_flag 1 enemies hurt on body overlap with their box shifted 8 down,
						// after the stomp test.
						if (s.enemy_group.enemy1[i].hit_flag == 1){
							int hit_v_x1 = 0;
							int hit_range1 = 0;
							if (x + call_w() >= s.enemy_group.enemy1[i].x + hit_range1){
								if (x <= s.enemy_group.enemy1[i].x + s.enemy_group.enemy1[i].w - hit_range1){
									int hit_sp2 = 8;
									if (y + call_h() - hit_v_x1 >= s.enemy_group.enemy1[i].y + hit_sp2){
										if (y + hit_v_x1 <= s.enemy_group.enemy1[i].y + s.enemy_group.enemy1[i].h + hit_sp2){
											this.damage();
											s.enemy_group.enemy1[i].hit_call();
										}
									}
								}
							}
						}
					}
				}
				// move_tm drives the walk frames; above level 9998 the player is pinned at x 360.
				if (s.game_level <= 9998){
					move_tm++;
				}else{
					move_tm = 20;
					x = 360;
				}
				if (damage_tm >= 0){
					damage_tm++;
				}
			} else if (this.special_camera_scroll_flag == 1){
				// From frame 30 to 119 the camera and max_x gain 760 / 90 ≈ 8.44 per frame, 760 in
				// total; frame 150 sets the flag to 2.
				int end_tm = 120;
				int strat_tm = 30;
				if (special_camera_scroll_tm >= strat_tm && special_camera_scroll_tm < end_tm){
					float total_sp = 760f / (end_tm - strat_tm);
					s.cam.x += total_sp;
					s.cam.max_x += total_sp;
					star_move(total_sp);
				}if (special_camera_scroll_tm >= end_tm + strat_tm){
					this.special_camera_scroll_flag = 2;
				}
				special_camera_scroll_tm++;
			}
			// Near the stage end, level 3 starts the scripted scroll at screen x 760, and levels 2
			// and below clamp screen x at 760.
			if (s.player.x > s.stage_create.move_stage_x - 400){
				if (dx >= 760 && this.special_camera_scroll_flag == 0
				 && s.game_level == 3 && s.tm >= 3 && this.goal_event == 0){
					this.special_camera_scroll_flag = 1;
				}
				if (this.goal_event == 0){
					int goal1 = 760;
					if (dx > goal1 && s.game_level <= 2){
						x = goal1 - s.cam.call_x_positioin();
						ax = 0;
					}
				}
			}
			if (this.goal_event >= 1){
				if (this.goal_event_tm == 1){
					s.so.bgm_fade_out(10);
					s.so.se_play(s.so.SE_05);
				}
				if (this.goal_event_tm == 24){
					s.so.bgm_load_and_play(s.so.STAGE_CLEAR,0);
				}
				// && binds before ||, so walk-off starts at frame 60 once landed, or at 180
				// regardless; until then move_tm holds 16.
				if (this.goal_event_tm >= 60 && this.earth_link >= 0 || this.goal_event_tm >= 180){
					ax += 0.125f;
					this.goal_event = 2;
					if (ax >= 2.75f){ax = 2.75f;}
				} else {
					move_tm = 16;
				}
				if (this.goal_event_tm == 60){
					s.efg.create(0,0,s.efg.STAGE_CLEAR,0,0,0,0);
					s.wjg.goal_set();
				}
				// The walk-off stops at screen x 808 with y set to 300.
				int goal2 = 760 + 48;
				if (dx >= goal2){
					x = goal2 - s.cam.call_x_positioin();
					ax = 0;
					ay = 0;
					y = 300;
				}
				this.goal_event_tm++;
			}
		}
		// damage_call sets damage_tm to 1, and game_over_set is called once this count reaches 30.
		if (damage_tm >= 1){
			if (damage_tm == 30){
				s.wjg.game_over_set();
			}
			damage_tm++;
		}
	}
	if (s.gametype == s.GAMETYPE_TITLE){
		// On the title, run_type 0 moves at a steady 0.75; otherwise ax drops 0.005 per frame once
		// cam.x passes 2000.
		if (s.title.run_type == 0){
			ax = 0.75f;
		}else{
			if (s.cam.x > 2000){
				ax -= 0.005f;
				ax = m.iover(ax, 0, 5);
			}	
		}
		x += ax;
		this.scroll1();
	}
}
/// <summary>
/// Moves cam.x by screen x minus 200, so x at screen 230 adds 30; at the 0 or max_x limit cam.x is
/// clamped and stars are not moved.
/// </summary>
public void scroll1(){
	if (s.game_level <= 9998){
		int dx = (int)((x + s.cam.call_x_positioin()));
		int standard1 = 200;
		if (dx > standard1){
			float speed = dx - standard1;
			s.cam.x += speed;
			if (s.cam.x > s.cam.max_x){
				s.cam.x = s.cam.max_x;
			}else{
				star_move(speed);
			}
		}
		if (dx < standard1){
			float speed = dx - standard1;
			s.cam.x += speed;
			if (s.cam.x < 0){
				s.cam.x = 0;
			}else{
				star_move(speed);
			}
		}
	}
}
public void wall_hit(){//壁当たり判定
	damage_flag = 1;
	this.damage_call();
}
public void damage(){//ダメージ
	damage_flag = 1;
	this.damage_call();
}
/// <summary>
/// Only with invisible_flag 0: hides the player, creates 101 PLAYER_STAR effects from the body
/// centre, each with th from m.rand(360) and sp of 1.6 plus m.rand(6.4), and starts damage_tm.
/// </summary>
public void damage_call(){
	if (invisible_flag == 0){
		on = 0;
		s.efg.create(x,y,s.efg.PLAYER_DEFEAT,0,0,0,0);
		g.swing_set(1,3,24);
		for (int i = 0; i <= 100; i++){
    		int ef_no = s.efg.create(x + call_w()/2, y + call_h()/2,s.efg.PLAYER_STAR,0,0,0,0);
    		s.efg.ef[ef_no].th = m.rand(360);
    		s.efg.ef[ef_no].sp = 1.6f + m.rand(6.4f);
		}
		s.so.se_play(s.so.SE_17);
		damage_tm = 1;
	}
}
/// <summary>
/// NIGHT_STAR effects move half the camera shift, and not at all while s.tm is below 5.
/// </summary>
public void star_move(float move_x){
	if (s.tm >= 5){
		for (int i = 0; i < s.efg.max(); i++){
			if (s.efg.ef[i].on != 0){
				if (s.efg.ef[i].type == s.efg.NIGHT_STAR){
					s.efg.ef[i].x -= move_x / 2;
				}
			}
		}
	}
}
public void draw(){
	if (s.gametype == s.GAMETYPE_MAIN){
		if (on != 0){
			int dx = (int)((x + s.cam.call_x_positioin()));
			int dy = (int)((y + s.cam.call_y_positioin()));
			int floor1 = (int)((710 + s.cam.call_y_positioin()));
			int error_sp = 0;
			// The floor line's g.setClear value drops from 160 to 136 on 5 of every 8 frames.
			if (s.tm % 8 < 3 + 2){
				error_sp = 24;
			}
			g.sc(255);
			g.setClear(160 - error_sp);
			g.drawRect(0, floor1, s.game_display_w, 4);
			g.setClearre();
			if (s.decision_flag == ImageIndex.IND_ON){
				g.sc(255);
				g.drawRect(dx, dy, this.call_w(), this.call_h(), 0, 0);
			}
			// Walk frames cycle 0,1,2,3,4,3,2,1, each held 8 frames; game_start 0 fixes frame 2,
			// airborne uses 5 and damage 6, checked in that order so damage wins.
			int char_no = 0;
			if (jump_count == 0){
				char_no = move_tm / 8 % 8;
				if (char_no == 5){char_no = 3;
				}else if (char_no == 6){char_no = 2;
				}else if (char_no == 7){char_no = 1;
				}
			}
			if (s.game_start == 0){
				char_no = 2;
			}
			if (jump_count >= 1){
				char_no = 5;
			}
			if (damage_tm >= 0){
				char_no = 6;
			}
			g.drawImage2(im.loadcheck(0,0,char_no),dx - 4 - 6, dy - 6 - 6);
		}
	}
}
}
