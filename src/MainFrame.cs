/// <summary>
/// Builds and wires every subsystem, then drives the frame loop. Each subsystem gets m, g, im,
/// input and s through set before its init, and most are stored on s so later ones can reach
/// earlier ones. strun calls run once per loop pass and calls draw only every s.draw_count_max
/// passes, then pads each pass to a 17 ms budget. run updates the subsystems in a fixed order, and
/// draw renders the active screen and overlays; when the display is not 480 by 720, draw goes
/// through g's make_draw_img calls before ScreenFlip.
/// </summary>
public class MainFrame {

	private long fps;
	//impot frame	
	private Misc m;
	private MainCanvas g;
	private Summary s;
	private Input input;
	private ImageSave im;
	/// <summary>
	/// Slot 0 holds the run duration, slot 1 the draw duration, and slot 2 the whole loop pass
	/// including the wait.
	/// </summary>
	private long[] wait_time = new long[9];
	public int tm;//ƒ‚ƒhƒvƒŒˆ—ŠÔŒv‘ª—p		
	/// <summary>
	/// Set after each frame drawn at a size other than 480 by 720, so the next such frame calls
	/// g.make_draw_img_del_large first.
	/// </summary>
	public int img_make_memo;
	public MainFrame(){
	
		m = new Misc();
		g = new MainCanvas();
		s = new Summary();
		im = new ImageSave();
		input = new Input();

		// m and g are initialized first because every later set call passes them along; s is set
		// and initialized before input and im, which both take s.
		m.init();
		g.init();
		//ƒtƒŒ[ƒ€æ‚Ìİ’è
		s.set(m, g, input);
		//set0 loadcsv
		s.init();
		input.set(m, g, s);
		input.init();
		im.set(m, g, s);
		im.init();
		// Each subsystem below follows set, then init, and is stored on s.
		s.so = new Sound();
		s.so.set(m, g, im, input, s);
		s.so.init();
		s.wait_action = new WaitAction();
		s.wait_action.set(m, g, im, input, s);
		s.wait_action.init();
		s.fade_control = new FadeControl();
		s.fade_control.set(m, g, im, input, s);
		s.fade_control.init();
		s.efg = new EffectGroup();
		s.efg.set(m, g, im, input, s);
		s.efg.init();
		s.cam = new Camera2D();
		s.cam.set(m, g, im, input, s);
		s.cam.init();
		s.ti = new TouchInput();
		s.ti.set(m, g, im, input, s);
		s.ti.init();
		s.gm = new GameMisc();
		s.gm.set(m, g, im, input, s);
		s.gm.init();
		s.dm = new DrawMisc();
		s.dm.set(m, g, im, input, s);
		s.dm.init();
		s.button_point_memo = new ButtonPointMemo();
		s.button_point_memo.set(m, g, im, input, s);
		s.button_point_memo.init();
		s.player = new Player();
		s.player.set(m, g, im, input, s);
		s.player.init();
		s.stage_create = new StageCreate();
		s.stage_create.set(m, g, im, input, s);
		s.wjg = new WallJumpGame();
		s.wjg.set(m, g, im, input, s);
		s.wjg.init();
		s.earth_group = new EarthGroup();
		s.earth_group.set(m, g, im, input, s);
		s.earth_group.init();
		s.obje_group = new ObjeGroup();
		s.obje_group.set(m, g, im, input, s);
		s.obje_group.init();
		s.enemy_group = new EnemyGroup();
		s.enemy_group.set(m, g, im, input, s);
		s.enemy_group.init();
		s.title = new Title();
		s.title.set(m, g, im, input, s);
		s.title.init();
		// StageCreate is initialized only after every other subsystem is built and initialized.
		s.stage_create.init();

		// The game state is reset at startup only when starting straight into GAMETYPE_MAIN.
		if(s.gametype == s.GAMETYPE_MAIN){
		s.wjg.game_reset();
		}

		s.start_display_meg_create();
	}
	public void strun(){
		//ƒtƒŒ[ƒ€‚ÌƒƒCƒ“—¬‚ê
		while(DxLibDLL.DX.ProcessMessage() == 0 && DxLibDLL.DX.CheckHitKey(DxLibDLL.DX.KEY_INPUT_ESCAPE) == 0 && m.end_flag == 0){
			//ˆ—ŠÔŒv‘ªŠJn
			long bef_time = m.get_time();
			//ˆ—ŠÔŒv‘ªŠJn
			long sub_time = m.get_time();
			// run happens exactly once per loop pass, and its duration goes into wait_time[0].
			run();
			wait_time[0] = m.get_time() - sub_time;
			//FPSŒv‘Ê
			fps = m.FpsTimeFanction();
			//”ÍˆÍEˆ—‘¬“x”{”
			int speed = 1;
			// Holding key code 3 sets speed to 5, so a draw happens only every five times as many
			// passes; holding code 4 waits 50 ms and sets speed to 0, which makes the threshold 0,
			// so every pass draws.
			if(s.debug_on == ImageIndex.IND_ON){
				if(DxLibDLL.DX.CheckHitKey(DxLibDLL.DX.KEY_INPUT_2) != 0){//SPACE‰º‚µ‚Ä‚é‚Ÿ
				speed = 5;
				}
				if(DxLibDLL.DX.CheckHitKey(DxLibDLL.DX.KEY_INPUT_3) != 0){//ƒGƒ“ƒ^[‰œ‚µ‚Ä‚é‚Ÿ
				m.wait(50);
				speed = 0;
				}
			}
			// draw_count is reset on each draw and incremented on every pass.
			if(s.draw_count >= s.draw_count_max * speed){

				s.draw_count = 0;
				
				//˜a—˜ŒP#200819 
				//”ÍˆÍEˆ—ŠÔŒv‘ªŠJn
				long bef_dwtime = m.get_time();
				draw();
				//”ÍˆÍEˆ—ŠÔŒv‘ªI—¹
				wait_time[1] = m.get_time() - bef_dwtime;
			}
			s.draw_count ++;
			//FPS‘ÎÃˆ—
			int wait_draw_save_ms = 17;
			if(s.debug_on == ImageIndex.IND_ON){
				if(DxLibDLL.DX.CheckHitKey(DxLibDLL.DX.KEY_INPUT_2) != 0){//SPACE‰º‚µ‚Ä‚é‚Ÿ
					wait_draw_save_ms /= 5;
				}
			}
			m.wait(bef_time, m.get_time(), wait_draw_save_ms);
			wait_time[2] = m.get_time() - bef_time;
		}
	}
	
	//run
	public void run(){
		//MainCanvas ƒfƒtƒHƒ‹ƒgƒJƒEƒ“ƒg‚Ì‘‚«ï
		g.run();
		//ƒfƒoƒbƒOƒ‚[ƒhˆ—
		//ƒf[ƒ^‰Šú‰»‚È‚Ç
		if(s.debug_on == ImageIndex.IND_ON){
			// In debug, holding key code 2 stalls here in 10 ms waits until the key is released,
			// which freezes every update.
			while(true){
				//RŒ¸‚ç‚³‚È‚¢‚Ì‚Íƒƒbƒ`ŒsŒ_
				if(DxLibDLL.DX.CheckHitKey(DxLibDLL.DX.KEY_INPUT_1) == 0){
					break;
				}
				m.wait(10);
			}
		}
		if(s.debug_on == ImageIndex.IND_ON && input.rinput(1, DxLibDLL.DX.KEY_INPUT_TAB) != 0){
			//ƒtƒ‹‰æ‘œƒLƒƒƒvƒ`ƒƒ•Û‘¶
			g.screencapture_save();
		}
		
		//Summary ‚‚´
		s.run();
		// The update order is s, input, sound, touch, gm and dm, then the active screen.
		input.run();
		s.so.run();
		
		s.ti.run();
		
		s.gm.run();

		s.dm.run();
		
		
				// gametype 0 runs the title and 1 runs the game; any other value runs neither.
				if(s.gametype == s.GAMETYPE_TITLE){
					s.title.run();
				}
				if(s.gametype == s.GAMETYPE_MAIN){
					s.wjg.run();
				}
		
		//“®‚·‚¯‚ÇˆÚ“®ó‹µ‚É‚æ‚Á‚ÄˆÚ“®.. ‚»‚ñ‚È‚Éd‚¢‚à‚Ì‚ÍŒ©‚½‚±‚Æ‚È‚¢
		if(s.game_run_on_off == 1){

			// Effects and the camera advance only while game_run_on_off is 1, but fade and wait
			// actions always run.
			s.efg.run();
			s.cam.run();
		}
		
		s.fade_control.run();
		s.wait_action.run();
		// Both counters advance once per run pass, not once per draw.
		tm ++;//ƒ‚ƒhƒvƒŒˆ—ŠÔŒv‘ª—p
		s.tm ++;
	}
	//draw
	public void draw(){
		//MainCanvas -draw
		g.sc(0);//ó‚¯—p‰æ‘œ
		// Fills 80 units past each display edge, so the margins are covered.
		g.drawRect(-80, -80, s.display_w + 160, s.display_h + 160);//“ª‚Ì—]”’‚ğ–„‚ß‚é
		
		//ŠgkˆÚ“®
		//—pˆÓ
		//“®‰æì¬
		if(s.display_w != 480 | s.display_h != 720){
			
			// From the second scaled frame on, g.make_draw_img_del_large runs before the new
			// g.make_draw_img_large.
			if(img_make_memo == 1){
				img_make_memo = 0;
				//°ÄÙÚ‰æ‘œ‘ŞU«‘Š ‰æ‘œ‚Ì³‘Ø‚È°ÄÙÚ‰æ‘œØ‚è–£‚Æ»²½‚ğİ’è
				g.make_draw_img_del_large();
				
			}
			//°ÄÙÚ‰æ‘œØ‚è–£‚Æ»²½‚ğİ’è‚µ‚Ü‚·
			g.make_draw_img_large(s.game_display_w, s.game_display_h);

			}
		
		//Titlegame.draw @Titlegame
				if(s.gametype == s.GAMETYPE_TITLE){
					s.title.draw();
				}
				if(s.gametype == s.GAMETYPE_MAIN){
					s.wjg.draw();
				}
		
		// Effects draw after the active screen and before the camera, touch, fade and wait layers,
		// so fades cover them.
		s.efg.draw(ImageIndex.IND_OFF);
		s.cam.draw();
		s.ti.draw();
		//2020/07/19 ˜aŒv—l‰ü‘P
		s.fade_control.draw();
		s.wait_action.draw();


		//ŠgkˆÚ“®
		//—pˆÓ
		//“®‰æì¬
		if(s.display_w != 480 | s.display_h != 720){
			//ƒAƒ“ƒ`ƒGƒCƒŠƒAƒZŠJn
			g.Anti_aliasing();
			//•\¦ˆÚ“®ó‘Ôs‚«
			float draw_select_meg = s.move_display_meg;
			
			//‰Šú‰»
			Image draw_memo_img = new Image();
			//‰‚æ‚¯’l‘ã“ü p_img_address‚É‰æ‘œƒƒ‚–‘æì¬
			draw_memo_img.img_address = g.make_draw_img_re_large();
				// The handle from g.make_draw_img_re_large is wrapped in an Image so drawImage2
				// can take it; it is placed at s.move_display_x and s.move_display_y with
				// s.move_display_meg.
				g.drawImage2(draw_memo_img, s.move_display_x, s.move_display_y, draw_select_meg);

			//ƒAƒ“ƒ`ƒGƒCƒŠƒAƒZI—¹
			//FALSE‚É‚·‚é‚ì
			g.Anti_aliasing_re();
			//‰æ‘œ“ü¯—p‚É€”õİ’è
			img_make_memo = 1;
		}
		
		// DxLib shows the finished back buffer here, once per draw.
		DxLibDLL.DX.ScreenFlip();

	}
}
