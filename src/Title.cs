/*
 * Runs the title screen and its level selection: run() handles input and per-frame state, draw()
 * renders that state, and both branch on run_type, where 0 shows the animated logo and 1 shows
 * three level buttons. Shared settings such as volume, draw count, camera and player live on s,
 * and buttons are hit-tested against rectangles read from button_point_memo. A tap or button press
 * does not switch screens directly; it schedules a fade plus a wait action, and game_start starts
 * the main game at level_memo.
 */
using DxLibDLL;

public class Title : SetVoid {
	public int homepage_logo_h = 120;
	/// <summary>
	/// -1 means idle; while 0 or more, each run frame lowers it by one and calls s.ti.wait(2).
	/// </summary>
	public int fade_in_wait = -1;
	public int run_type;
	public int level_memo;
	public int clear;
	public int clear_up_down;
	public int clear_sp;

	public int tm;

	public int start_back_flag;

	/// <summary>
	/// Level 1 and player x 400 are forced only when the game type is the title itself.
	/// </summary>
	public void init() {
		fade_in_wait = -1;
		s.wjg.stage_bg_type = 0;
		if ( s.gametype == s.GAMETYPE_TITLE ) {
			s.game_level = 1;
			s.player.on = 1;
			s.player.x = 400;
		}
		tm = 0;
		// Alpha starts fully opaque and, with direction 0, stays put until clear_set changes it.
		clear = 255;
		clear_up_down = 0;
		clear_sp = 8;
		level_memo = 0;

		start_back_flag = 0;
	}
	/// <summary>
	/// With speed 8 and a direction of -1, alpha 255 reaches 7 after 31 frames and is clamped from
	/// -1 to 0 on the 32nd.
	/// </summary>
	public void clear_move() {
		int sp = clear_sp;
		if ( clear_up_down != ImageIndex.ind_NULL ) {
			clear += sp * clear_up_down;
			clear = m.iover( clear, 0, 255 );
		}
	}
	/// <summary>
	/// A negative clear keeps the current alpha and only changes speed and direction.
	/// </summary>
	public void clear_set( int clear, int clear_sp, int clear_up_down ) {
		if ( clear >= 0 ) {
			this.clear = clear;
		}
		this.clear_sp = clear_sp;
		this.clear_up_down = clear_up_down;
	}
	/// <summary>
	/// Camera, player and save point go back to x 0 so the chosen level starts from its beginning.
	/// </summary>
	public void game_start() {
		s.game_level = level_memo;
		s.gametype = s.GAMETYPE_MAIN;
		s.wjg.game_reset();
		s.player.on = 1;
		s.cam.x = 0;
		s.player.x = 0;
		s.stage_create.save_point_x = 0;
		s.stage_create.save_point_y = 0;
		s.ti.wait( 40 );
		s.fade_control.create( s.fade_control.FADE_WAIT_40, 0, 0, 0 );
	}

	public void run() {
		this.tm += 1;
		this.clear_move();
		int push_mode = 0;
		int touch_x = s.ti.touch_x_per2_change();
		int touch_y = s.ti.touch_y_per2_change();
		int exi_x = s.button_point_memo.call_x( s.button_point_memo.TITLE_EXIT );
		int exi_y = s.button_point_memo.call_y( s.button_point_memo.TITLE_EXIT );
		int exi_w = s.button_point_memo.call_w( s.button_point_memo.TITLE_EXIT );
		int exi_h = s.button_point_memo.call_h( s.button_point_memo.TITLE_EXIT );
		// push_mode marks that this press hit exit, so the same press cannot also open level
		// select.
		if ( m.rect_decision( touch_x, touch_y, exi_x, exi_y, exi_w, exi_h ) == 1 ) {
			if ( s.ti.push_check() == 1 ) {
				push_mode = 1;
				m.end();
				s.ti.wait( 60 );
			}
		}

		// Set when any of the three buttons takes the press, again blocking the tap-to-continue
		// check below.
		int homepage_mode = 0;
		if ( run_type == 0 || run_type == 1 ) {
			touch_x = s.ti.touch_x_per2_change();
			touch_y = s.ti.touch_y_per2_change();
			// Offsets 0 to 2 from TITLE_HOMEPAGE: 0 opens link 0, 1 cycles volume, 2 toggles the
			// draw count.
			for ( int bi = 0; bi <= 2; bi++ ) {
				int bt_x = s.button_point_memo.call_x( s.button_point_memo.TITLE_HOMEPAGE + bi );
				int bt_y = s.button_point_memo.call_y( s.button_point_memo.TITLE_HOMEPAGE + bi );
				int bt_w = s.button_point_memo.call_w( s.button_point_memo.TITLE_HOMEPAGE + bi );
				int bt_h = s.button_point_memo.call_h( s.button_point_memo.TITLE_HOMEPAGE + bi );
				if ( m.rect_decision( touch_x, touch_y, bt_x, bt_y, bt_w, bt_h ) == 1 ) {
					if ( s.ti.push_check() == 1 ) {
						homepage_mode = 1;
						if ( bi == 0 ) {
							m.url_open( 0 );
						}
						if ( bi == 1 ) {
							// Cycles 0, 1, 2, 0: BGM 80 and SE 100, both muted, then BGM 40 and SE
							// 50; bgm_vol_update applies the new BGM level.
							s.volume_type++;
							if ( s.volume_type >= 3 ) {
								s.volume_type = 0;
							}
							if ( s.volume_type == 0 ) {
								s.bgm_vol = 80;
								s.se_vol = 100;
								s.so.bgm_vol_update( 0 );
							}
							if ( s.volume_type == 1 ) {
								s.bgm_vol = 0;
								s.se_vol = 0;
								s.so.bgm_vol_update( 0 );
							}
							if ( s.volume_type == 2 ) {
								s.bgm_vol = 40;
								s.se_vol = 50;
								s.so.bgm_vol_update( 0 );
							}
						}
						if ( bi == 2 ) {
							// Any value other than 2 becomes 2, so the toggle settles to 1 and 2.
							if ( s.draw_count_max == 2 ) {
								s.draw_count_max = 1;
							}
							else {
								s.draw_count_max = 2;
							}
						}
					}
				}
			}
		}

		if ( run_type == 0 ) {
			// tm is 1 only on the first run after init, so the title BGM starts once per entry.
			if ( this.tm == 1 ) {
				s.so.bgm_load_and_play( s.so.TITLE_1, 31 );
			}
			int cam_max = 2000;
			// The flag goes 0, 1, 2 so the fade and TITLE_RECALL action are scheduled once after
			// the camera passes 2000; a nonzero flag also stops tap-to-continue.
			if ( s.cam.x >= cam_max && this.start_back_flag == 0 ) {
				this.start_back_flag = 1;
			}
			if ( this.start_back_flag == 1 ) {
				this.start_back_flag = 2;
				s.fade_control.create( s.fade_control.FADE_WAIT_60, 1, 0, 0 );
				s.wait_action.waitactset2( s.wait_action.TITLE_RECALL, 60 );
			}
		}

		if ( run_type == 0 ) {
			if ( this.start_back_flag == 0 && push_mode == 0 && homepage_mode == 0 ) {
				if ( s.ti.push_check() == 1 ) {

					int press_y = s.ti.touch_y_per2_change();
					// Presses below y 420 on the game screen are left for the bottom link handled
					// next.
					if ( press_y <= 420 ) {
						s.ti.input_wait = 60;
						// Starts fading the logo from 255, blocks input for 60 frames and opens
						// level select after 48 frames.
						this.clear_set( 255, 8, ImageIndex.ind_DOWN );
						s.wait_action.waitactset2( s.wait_action.TITLE_LEVEL_SELECT, 48 );
						s.so.se_play( s.so.SE_03 );
					}

				}
			}
		}

		if ( run_type == 0 || run_type == 1 ) {
			if ( s.ti.push_check() == 1 ) {
				touch_x = s.ti.touch_x_per2_change();
				touch_y = s.ti.touch_y_per2_change();
				// The footer link area is x 200 to 600 inclusive with y above 430.
				if ( touch_x >= 200 ) {
					if ( touch_x <= 600 ) {
						if ( touch_y > 430 ) {
							m.url_open( 1 );
						}
					}
				}
			}
		}

		if ( run_type == 1 ) {
			int touch_x2 = s.ti.touch_x_per2_change();
			int touch_y2 = s.ti.touch_y_per2_change();
			for ( int bi = 0; bi <= 2; bi++ ) {
				int level_x = s.button_point_memo.call_x( s.button_point_memo.TITLE_LEVEL_1 + bi );
				int level_y = s.button_point_memo.call_y( s.button_point_memo.TITLE_LEVEL_1 + bi );
				int level_w = s.button_point_memo.call_w( s.button_point_memo.TITLE_LEVEL_1 + bi );
				int level_h = s.button_point_memo.call_h( s.button_point_memo.TITLE_LEVEL_1 + bi );
				if ( m.rect_decision( touch_x2, touch_y2, level_x, level_y, level_w, level_h ) == 1 ) {
					// Level buttons act on release rather than press; level_memo becomes 1 to 3
					// and the 60-frame game-start action matches the 60-frame fade.
					if ( s.ti.pull_check() == 1 ) {
						s.ti.input_wait = 60;
						this.level_memo = ( bi + 1 );
						s.fade_control.create( s.fade_control.FADE_WAIT_60, 1, 0, 0 );
						s.wait_action.waitactset2( s.wait_action.TITLE_GAME_START, 60 );
						s.so.bgm_fade_out();
						s.so.se_play( s.so.SE_03 );
					}
				}
			}
		}

		// The background world keeps running every frame in either mode.
		s.wjg.run();
		if ( this.fade_in_wait >= 0 ) {
			this.fade_in_wait -= 1;
			s.ti.wait( 2 );
		}
	}
	public void draw() {
		g.sc( 255 );
		s.wjg.draw();
		g.drawImage( im.loadcheck( 3, 4, 0 ), s.game_display_w / 2, 140, 1, 0 );
		if ( run_type == 0 ) {
			// Alpha is applied only below 255, and setClearre resets it so later images draw
			// opaque.
			if ( this.clear < 255 ) {
				g.setClear( this.clear );
			}
			// Uses the global s.tm, not this.tm, so the bob phase does not restart with the
			// screen; (s.tm * 3) / 2 is integer division.
			int logo_y = (int)( 330 + m.sin_r( 8, ( ( s.tm * 3 ) / 2 ) ) ) - 20;
			g.drawImage( im.loadcheck( 3, 5, 0 ), s.game_display_w / 2, logo_y, 0.6f, 0 );
			g.setClearre();
		}
		if ( run_type == 0 || run_type == 1 ) {
			int st = 60;
			// tm2 holds at 0 for the first 80 frames, then rises to 90 and stops, sliding the
			// bottom image up from 455+60 to 455 and then holding.
			int tm2 = m.iover( this.tm - 80, 0, 90 );
			int ba = st + (int)m.sin_r( st, tm2 );
			g.drawImage( im.loadcheck( 3, 13, 0 ), s.game_display_w / 2, 455 + ba, 0.6f, 0 );
		}

		if ( run_type == 1 ) {
			if ( this.clear < 255 ) {
				g.setClear( this.clear );
			}
			int lev_x, lev_y, lev_t;
			for ( int bi = 0; bi <= 2; bi++ ) {
				lev_x = s.button_point_memo.call_x( s.button_point_memo.TITLE_LEVEL_1 + bi );
				lev_y = s.button_point_memo.call_y( s.button_point_memo.TITLE_LEVEL_1 + bi );
				lev_t = s.button_point_memo.call_w( s.button_point_memo.TITLE_LEVEL_1 + bi );
				lev_t = s.button_point_memo.call_h( s.button_point_memo.TITLE_LEVEL_1 + bi );
				// Each level button uses image group 4, frame index bi, at scale 0.8.
				g.drawImage2( im.loadcheck( 4, bi, 0 ), lev_x, lev_y, 0.8f );
			}
			g.setClearre();
		}

		int exix, exiy, exit;
		exix = s.button_point_memo.call_x( s.button_point_memo.TITLE_EXIT );
		exiy = s.button_point_memo.call_y( s.button_point_memo.TITLE_EXIT );
		exit = s.button_point_memo.call_w( s.button_point_memo.TITLE_EXIT );
		exit = s.button_point_memo.call_h( s.button_point_memo.TITLE_EXIT );
		g.drawImage2( im.loadcheck( 4, 6, 0 ), exix, exiy, 0.8f );

		int hosx, hosy, host;
		hosx = s.button_point_memo.call_x( s.button_point_memo.TITLE_HOMEPAGE );
		hosy = s.button_point_memo.call_y( s.button_point_memo.TITLE_HOMEPAGE );
		host = s.button_point_memo.call_w( s.button_point_memo.TITLE_HOMEPAGE );
		host = s.button_point_memo.call_h( s.button_point_memo.TITLE_HOMEPAGE );
		g.drawImage2( im.loadcheck( 4, 8, 0 ), hosx, hosy, 0.7f );
		int volx, voly, volt;
		volx = s.button_point_memo.call_x( s.button_point_memo.TITLE_VOLUME );
		voly = s.button_point_memo.call_y( s.button_point_memo.TITLE_VOLUME );
		volt = s.button_point_memo.call_w( s.button_point_memo.TITLE_VOLUME );
		volt = s.button_point_memo.call_h( s.button_point_memo.TITLE_VOLUME );
		// Icon frames are not in volume order: type 0 uses frame 1, type 1 frame 2, type 2 frame
		// 0.
		if ( s.volume_type == 0 ) {
			g.drawImage2( im.loadcheck( 4, 4, 1 ), volx, voly, 0.9f );
		}
		if ( s.volume_type == 1 ) {
			g.drawImage2( im.loadcheck( 4, 4, 2 ), volx, voly, 0.9f );
		}
		if ( s.volume_type == 2 ) {
			g.drawImage2( im.loadcheck( 4, 4, 0 ), volx, voly, 0.9f );
		}
		int drax, dray, drat;
		drax = s.button_point_memo.call_x( s.button_point_memo.TITLE_DRAW_SET );
		dray = s.button_point_memo.call_y( s.button_point_memo.TITLE_DRAW_SET );
		drat = s.button_point_memo.call_w( s.button_point_memo.TITLE_DRAW_SET );
		drat = s.button_point_memo.call_h( s.button_point_memo.TITLE_DRAW_SET );
		// Frame 1 marks draw_count_max 2, frame 0 any other value.
		int drai = 0;
		if ( s.draw_count_max == 2 ) {
			drai = 1;
		}
		g.drawImage2( im.loadcheck( 3, 14, drai ), drax, dray, 0.65f );
		// These two fixed images are drawn last, so they sit above everything else on the title.
		g.drawImage2( im.loadcheck( 3, 11, 0 ), 228, 9, 0.6f );
		g.drawImage2( im.loadcheck( 3, 10, 0 ), 8, 8, 0.6f );

	}

}
