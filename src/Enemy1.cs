/// <summary>
/// Runs one game object whose behaviour depends entirely on its type value. init resets every field
/// to its default. create must run after type is set: it sizes the hit box w and h from an image's
/// dimensions minus a per-type margin, and it sets the gravity and hit flags. Each frame, run first
/// applies the type-specific logic, then a shared ground check and gravity step. draw reads the
/// same tm counter and free/freef slots that run updates. delete only clears on and leaves every
/// other field untouched until the next init.
/// </summary>
public class Enemy1 : EnemyGroupFinal {
  /// <summary>
  /// Nonzero marks the object active. delete sets it to 0, and the POWER_UP loop skips any slot
  /// where it is 0.
  /// </summary>
  public int on;
  /// <summary>
  /// Compared with the loop index in the POWER_UP search, so an object never tests against its own
  /// slot.
  /// </summary>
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
  /// Twelve general-purpose slots, matching the loop in init, whose meaning depends on type. For
  /// example, free[0] holds a stage or a one-shot latch for several types, free[5] latches a single
  /// cannon sound or needle jump, and free[8] makes the wall hit the player only once.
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
  public float large = 1f;
  public int on_wait;
  public int gravity_flag;
  /// <summary>
  /// Index of the ground object found under the feet, or -1 if there is none. run resets it only
  /// just before the ground check, so the type logic earlier in run sees the previous frame's
  /// value.
  /// </summary>
  public int earth_link;
  public int hit_flag;
  /// <summary>
  /// Only when this is 0 does run advance tm and auto-delete the object, and draw show the box
  /// outline.
  /// </summary>
  public int back_num;
  public void init(){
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
    for(int i=0;i<12;i++){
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
    hit_flag = 0;
    back_num = 0;
  }
  public void create(){
    // Set first so that only the switch and falling-wall blocks below can turn hit reactions off.
    hit_flag = 1;
    if(type==ENEMY_1 || type==ENEMY_2){
      // The hit box is the image size minus a margin. An image W wide gives w = W-20, so
      // collisions are tighter than the drawn sprite.
      w = g.Image_size_w(im.loadcheck(1,16,0))-20;
      h = g.Image_size_h(im.loadcheck(1,16,0))-20;
      gravity_flag = 1;
    }
    if(type==ENEMY_NEEDLE_1 || type==ENEMY_2_NEEDLE){
      w = g.Image_size_w(im.loadcheck(1,22,0))-20;
      h = g.Image_size_h(im.loadcheck(1,22,0))-20;
      gravity_flag = 1;
    }
    if(type==ENEMY_2_NEEDLE_BIG){
      w = g.Image_size_w(im.loadcheck(1,24,0))-40;
      h = g.Image_size_h(im.loadcheck(1,24,0))-40;
      gravity_flag = 1;
    }
    if(type==CANNON_1){
      w = g.Image_size_w(im.loadcheck(1,25,0))-16;
      h = g.Image_size_h(im.loadcheck(1,25,0))-48;
    }
    if(type==JUMP_CAT){
      w = g.Image_size_w(im.loadcheck(1,27,0))-56;
      h = g.Image_size_h(im.loadcheck(1,27,0))-84;
    }
    if(type==MEGA_STONE){
      w = g.Image_size_w(im.loadcheck(1,28,0))-32;
      h = g.Image_size_h(im.loadcheck(1,28,0))-32;
      gravity_flag = 1;
    }
    if(type==SWITCH_1){
      w = g.Image_size_w(im.loadcheck(1,29,0))-16;
      h = g.Image_size_h(im.loadcheck(1,29,0))-32;
      gravity_flag = 1;
      hit_flag = 0;
    }
    if(type==CROUD_FAKE_1 || type==CROUD_FAKE_2){
      w = g.Image_size_w(im.loadcheck(1,31,0))-48;
      h = g.Image_size_h(im.loadcheck(1,31,0))-48;
      back_num = 0;
    }
    if(type==SAVE_POINT_FAKE_1){
      w = g.Image_size_w(im.loadcheck(2,20,0))-48;
      h = g.Image_size_h(im.loadcheck(2,20,0));
      gravity_flag = 1;
    }
    if(type==FALL_WALL){
      w = g.Image_size_w(im.loadcheck(1,11,0))-4;
      h = g.Image_size_h(im.loadcheck(1,11,0));
      gravity_flag = 0;
      hit_flag = 0;
    }
    if(type==FAKE_ENEMY_LOGO){
      // Scaled by 0.8 to match the 0.80f scale draw uses for this logo. The int cast truncates the
      // result.
      w = (int)(g.Image_size_w(im.loadcheck(3,0,0))*0.8f-4);
      h = (int)(g.Image_size_h(im.loadcheck(3,0,0))*0.8f-0);
      gravity_flag = 0;
    }
    if(type==TREE_FAKE_1 || type==TREE_FAKE_2){
      w = g.Image_size_w(im.loadcheck(1,12,0))-128;
      h = g.Image_size_h(im.loadcheck(1,12,0));
      if(type==TREE_FAKE_2){
        // The second tree variant gets a box 84 shorter than the image.
        h -= 84;
      }
      gravity_flag = 1;
    }
    if(type==POWER_UP){
      w = g.Image_size_w(im.loadcheck(1,14,0))-20;
      h = g.Image_size_h(im.loadcheck(1,14,0))-20;
    }
    if(type==THANKYOU_LOGO){
      w = g.Image_size_w(im.loadcheck(3,6,0))-20;
      h = g.Image_size_h(im.loadcheck(3,6,0))-20;
    }
  }
  public void move(){
    x += m.cos_r(sp,th);
    y += m.sin_r(sp,th);
  }
  public void delete(){
    on = 0;
  }
  public int call_w(){
    return w;
  }
  public int call_h(){
    return h;
  }
  /// <summary>
  /// ENEMY_1 and ENEMY_2 vanish and leave an effect 8 below their position. The switch fires only
  /// once: free[0] latches it, spawns a MEGA_STONE 180 to its left at y 0, and makes draw use image
  /// 30.
  /// </summary>
  public void damage(){
    if(type==ENEMY_1){
      on = 0;
      s.efg.create(x,y+8,s.efg.FAKE_ENEMY_01,0,0,0,0);
    }
    if(type==ENEMY_2){
      on = 0;
      s.efg.create(x,y+8,s.efg.FAKE_ENEMY_02,0,0,0,0);
    }
    if(type==SWITCH_1 && free[0]==0){
      s.so.se_play(s.so.SE_10);
      s.enemy_group.create(x-180,0,s.enemy_group.MEGA_STONE,0,0,1,0,0);
      free[0] = 1;
    }
  }
  /// <summary>
  /// The sound plays on first contact only. Setting free[0] to 1 starts the free[3] counter in run,
  /// and for CROUD_FAKE_2 also the free[2] fade.
  /// </summary>
  public void hit_call(){
    if(type==CROUD_FAKE_1 || type==CROUD_FAKE_2){
      if(free[0]==0){
        s.so.se_play(s.so.SE_13);
      }
      free[0] = 1;
    }
  }
  public void run(){
    // Screen position: world position plus the camera offset from call_x_positioin. All activation
    // ranges below test these values.
    int cam_pos_x = (int)(x+s.cam.call_x_positioin());
    int cam_pos_y = (int)(y+s.cam.call_y_positioin());
    if(type==THANKYOU_LOGO){
      if(tm==1){
        free[0] = 0;
        freef[1] = 0;
      }
      // After 80 counted frames, the first push sets free[0] and rewinds tm to 61. The tm==100
      // step therefore fires 39 counted frames later, and the free[0] check blocks repeat presses.
      if(tm>=80 && free[0]==0 && s.ti.push_check()==1){
        free[0] = 1;
        freef[1] = 0;
        tm = 61;
      }
      if(free[0]==1 && tm==100){
        s.ti.input_wait = 60;
        s.fade_control.create(s.fade_control.FADE_WAIT_60,1,0,0);
        s.wait_action.waitactset2(s.wait_action.TITLE_RECALL,60);
        s.so.bgm_fade_out();
      }
      if(free[0]==1 && y <= 1800){
        // The logo then falls, its speed growing by 0.24 each frame, until y passes 1800.
        y += freef[1];
        freef[1] += 0.24f;
      }
    }
    if(type==ENEMY_1){
      if(cam_pos_x <= 1000){
        x -= 0.2f;
      }
    }
    if(type==ENEMY_2 || type==ENEMY_2_NEEDLE){
      // Variant 1 gets an upward push of -2 on its first counted frame.
      if(tm==1 && type2==1){
        ay = -2.0f;
      }
      if(cam_pos_x <= 1000){
        if(type2 <= 1){
          x -= 0.2f;
        }
        if(type2==2){
          x -= 0.6f;
        }
        if(earth_link >= 0){
          // earth_link holds the previous frame's ground, so this lifts the object 4 and sets ay
          // before the gravity step below. The object hops again on every landing. The sound plays
          // only while screen x is between -60 and 800.
          y -= 4;
          ay = -6;
          if(cam_pos_x>=-60 && cam_pos_x <= 800){
            s.so.se_play(s.so.SE_06);
          }
        }
      }
    }
    if(type==ENEMY_2_NEEDLE_BIG){
      if(cam_pos_x <= 1000){
        x -= 0.2f;
        if(earth_link >= 0){
          y -= 2;
          ay = -1.5f;
          // Marks that the first hop has happened, and makes draw add the extra image at tm 9
          // offsets.
          free[4] = 1;
          if(cam_pos_x>=-100 && cam_pos_x <= 900){
            s.so.se_play(s.so.SE_06);
          }
        }
      }
    }
    if(type==ENEMY_NEEDLE_1){
      if(cam_pos_x <= 1000){
        if(type2==0){
          x -= 0.2f;
        }
        if(type2==1){
          x -= 0.7f;
        }
        // Variant 3 hops on every landing while the player is active and within 100 pixels
        // horizontally. Variant 4 triggers at 320, but free[5] latches on the first approach even
        // if no hop happened then.
        if(type2==3){
          x -= 0.2f;
          int leng5 = m.abs((int)(s.player.x-x));
          if(leng5 <= 100 && s.player.on != 0 && earth_link>=0){
            y -= 4;
            ay = -9;
            s.so.se_play(s.so.SE_06);
          }
        }
        if(type2==4){
          x -= 0.2f;
          int leng6 = m.abs((int)(s.player.x-x));
          if(leng6 <= 320 && free[5]==0){
            free[5] = 1;
            if(s.player.on != 0 && earth_link>=0){
              y -= 4;
              ay = -8.7f;
              s.so.se_play(s.so.SE_06);
            }
          }
        }
      }
    }
    if(type==CROUD_FAKE_2 && free[0]==1){
      // free[2] grows by 8 per frame and is passed as the alpha in draw, reaching 255 after 32
      // frames. free[3] counts frames until draw adds the extra image at 90.
      free[2] += 8;
      free[3]++;
    }
    if(type==TREE_FAKE_1){
      // The object triggers when the player is within 160. free[0] passes 1 then 2 in the same
      // frame and gravity turns off. ay then falls by 0.1 per frame, so the tree accelerates
      // upward, and free[7] keeps its sound to one play.
      int leng = m.abs( (int)(s.player.x-x) );
      if(leng <= 160){
        free[0] = 1;
      }
      if(free[0]==1){
        free[0] = 2;
        gravity_flag=0;
        if(free[7]==0){
          free[7] = 1;
          s.so.se_play(s.so.SE_15);
        }
      }
      if(free[0]==2){
        y += ay;
        ay -= 0.1f;
        // While the tree is still above -400, it spawns a star effect at its bottom centre every
        // even tm.
        if(y >= -400 && tm%2==0){
          s.efg.create(x+w/2,y+h+m.rand2(4)-8,s.efg.TREE_STAR,0,0,0,0);
        }
      }
    }
    if(type==TREE_FAKE_2){
      // On its first landing, the tree plays a sound and calls g.swing_set once.
      if(free[0]==0 && earth_link >= 0){
        free[0] = 1;
      }
      if(free[0]==1){
        free[0] = 2;
        s.so.se_play(s.so.SE_09);
        g.swing_set(1,8,12);
      }
    }
    if(type==CANNON_1){
      if(cam_pos_x <= 1000){
        if(free[5]==0 && cam_pos_x>=-100 && cam_pos_x <= 800){
          free[5] = 1;
          s.so.se_play(s.so.SE_08);
        }
        // Leftward speed per frame is 1, 5 or 2 for type2 values 0, 1 and 5.
        if(type2==0){
          x--;
        }
        if(type2==1){
          x -= 5;
        }
        if(type2==5){
          x -= 2;
        }
        int range_amari = 16;
        if(type2==1){
          range_amari = 6;
        }
        // The cannon fires every 16 counted frames, or every 6 for type2 1. Variant 4 instead
        // moves right by 7 per frame whatever its position, and deletes itself at screen x 1200.
        if(tm%range_amari==0){
          s.efg.create(x+w/2+16,y+h/2+m.rand2(20),s.efg.CANNON_FIRE,type2,0,0,0);
        }
      }
      if(type2==4){
        x += 7;
        if(cam_pos_x >= 1200){
          delete();
        }
      }
    }
    if(type==JUMP_CAT){
      // The cat starts with an upward speed of 12.5 and then uses 0.8 of the player's gravity. It
      // has no ground check, so it keeps falling.
      if(tm==0){
        s.so.se_play(s.so.SE_07);
        ay = -12.5f;
      }
      y += ay;
      ay += s.player.gravity_y*0.8f;
    }
    if(type==MEGA_STONE){
      // The stone starts falling at speed 4. Its first landing plays a sound and calls g.swing_set
      // once, latched by free[0].
      if(tm==0){
        ay = 4;
        free[0] = 0;
      }
      if(earth_link >= 0 && free[0]==0){
        free[0] = 1;
        s.so.se_play(s.so.SE_09);
        g.swing_set(1,20,40);
      }
    }
    if(type==CROUD_FAKE_1){
      if(free[0]==1){
        free[3]++;
      }
    }
    if(type==SAVE_POINT_FAKE_1){
      // When the player comes within 120 horizontally, free[0] becomes 1 and the object hops with
      // speed -4. From then on it hops at -6 on each landing.
      int leng0 = m.abs( (int)(s.player.x-x) );
      if(free[0]==1 && earth_link >= 0){
        y -= 4;
        ay = -6;
        if(cam_pos_x>=0 && cam_pos_x <= 800){
          s.so.se_play(s.so.SE_06);
        }
      }
      if(free[0]==0 && leng0 <= 120){
        free[0] = 1;
        ay = -4;
        if(cam_pos_x>=0 && cam_pos_x <= 800){
          s.so.se_play(s.so.SE_06);
        }
      }
    }
    if(type==FAKE_ENEMY_LOGO){
      // free[0] is forced to 1 every frame, so the logo always falls. Its speed starts at 3, grows
      // by the player's gravity and is capped at 10, with no ground check.
      free[0] = 1;
      if(tm<=1){
        ay = 3;
      }
      if(free[0]==1){
        y += ay;
        ay += s.player.gravity_y*1f;
        float ay_max = 10;
        if(ay >= ay_max){
          ay = ay_max;
        }
      }
    }
    if(type==FALL_WALL){
      if(free[0]==0){
        free[0] = 1;
      }
      // freef[0] is the arm angle and freef[1] its speed. While tm stays 0, both reset every
      // frame, so the wall does not move until the object is counted on screen.
      if(tm==0){
        freef[0] = 0;
        freef[1] = 0;
      }
      if(free[0]==1){
        // The speed grows by 0.04 per frame and is capped at 3. After n frames the angle is
        // 0.04·n(n-1)/2, so it passes 90 around frame 68. It then clamps, plays a sound, calls
        // g.swing_set, and moves to stage 2.
        freef[0] += freef[1];
        freef[1] += 0.04f;
        if(freef[1] >= 3){
          freef[1] = 3;
        }
        if(freef[0] > 90){
          freef[0] = 90;
          if(cam_pos_x>=0 && cam_pos_x <= 800){
            s.so.se_play(s.so.SE_09);
          }
          free[0] = 2;
          g.swing_set(1,4,48);
        }
        if(freef[0] < 90){
          // Tests twelve 16×16 boxes along the arm, 20 to 240 out from the pivot. Each box is
          // raised by the same 12*angle/90 lift that draw uses and checked 8 lower against the
          // player. free[8] limits damage to one hit. The local w and h hide the fields.
          for(int i=1;i<=12;i++){
            float angle = freef[0];
            float arm_angle = 90+angle;
            int radius = 20*i;
            float x_2 = x + m.cos_r(radius,arm_angle);
            float y_2 = y + m.sin_r(radius,arm_angle) - 12*angle/90 + 240;
            int w = 16;
            int h = 16;
            int[] margin = new int[2];
            margin[0] = 0;
            margin[1] = 0;
            if(s.player.x+s.player.call_w()>=x_2+margin[0] && s.player.x <=x_2+w-margin[0]){
              int offset_y = 8;
              if(s.player.y+s.player.call_h()-margin[1]>=y_2+offset_y && s.player.y+margin[1] <= y_2+h+offset_y){
                if(free[8]==0){
                  free[8] = 1;
                  s.player.damage();
                }
              }
            }
          }
        }
      }
    }
    if(type==POWER_UP){
      // When this item overlaps an active ENEMY_2_NEEDLE, both are removed and a big needle spawns
      // 40 left and 80 up from the needle. break ends the search after the first merge.
      for(int i=0;i<s.enemy_group.max();i++){
        if(i != num && s.enemy_group.enemy1[i].on!=0){
          if(s.enemy_group.enemy1[i].type==s.enemy_group.ENEMY_2_NEEDLE){
            int margin_y = 0;
            int margin_x = 0;
            if(x + call_w() >= s.enemy_group.enemy1[i].x + margin_x && x <= s.enemy_group.enemy1[i].x + s.enemy_group.enemy1[i].w - margin_x){
              int offset_y = 8;
              if(y + call_h() - margin_y >= s.enemy_group.enemy1[i].y + offset_y && y + margin_y <= s.enemy_group.enemy1[i].y + s.enemy_group.enemy1[i].h + offset_y){
                delete();
                int revision_3 = 40;
                float x_2 = s.enemy_group.enemy1[i].x-revision_3;
                float y_2 = s.enemy_group.enemy1[i].y-revision_3-40;
                s.enemy_group.create(x_2,y_2,s.enemy_group.ENEMY_2_NEEDLE_BIG,0,0,0,0,0);
                s.enemy_group.enemy1[i].delete();
                s.so.se_play(s.so.SE_20);
                break;
              }
            }
          }
        }
      }
    }
    if(back_num==0){
      // tm counts only once the object is within 1000 of the screen's left edge. The object
      // deletes itself 1000 left of the edge or 1200 below the top.
      if(cam_pos_x <= 1000){
        tm++;
      }
      if(cam_pos_x <= -1000 || cam_pos_y >= 1200){
        delete();
      }
    }
    earth_link = -1;
    if(gravity_flag==1){
      for(int i=0;i<s.earth_group.max();i++){
        // Only MAIN_EARTH counts as ground, and only when the feet lie within its top 16 pixels. A
        // match snaps the feet to the top, zeroes ay, and stops at the first hit.
        if(s.earth_group.earth[i].on!=0 && s.earth_group.earth[i].type==s.earth_group.MAIN_EARTH){
          if(x+call_w()>=s.earth_group.earth[i].x && x <=s.earth_group.earth[i].x+s.earth_group.earth[i].w && y+call_h()>=s.earth_group.earth[i].y && y+call_h() <= s.earth_group.earth[i].y + 16){
            y = s.earth_group.earth[i].y - call_h();
            ay = 0;
            earth_link = i;
            break;
          }
        }
      }
      // Motion and gravity run only once the object's screen x is 1000 or less (200 past the right
      // edge), so objects further ahead stay frozen where they were placed.
      if(cam_pos_x<=1000){
        x+=ax;
        y+=ay;
        float mass = 1.0f;
        // The lighter types fall at half gravity. Every type's fall speed is capped at
        // gravity_y_max.
        if(type==ENEMY_2 || type==ENEMY_2_NEEDLE || type==ENEMY_2_NEEDLE_BIG){
          mass = 0.5f;
        }
        ay+= s.player.gravity_y*mass;
        if(ay>s.player.gravity_y_max){
          ay=s.player.gravity_y_max;
        }
      }
    }
  }
  public void draw(){
    int cam_pos_x = (int)(x+s.cam.call_x_positioin());
    int cam_pos_y = (int)(y+s.cam.call_y_positioin());
    // The object is drawn only while it lies within 100 pixels beyond either horizontal edge of
    // the display.
    if(cam_pos_x+w >= -100 && cam_pos_x <= s.game_display_w + 100){
      if(type==THANKYOU_LOGO){
        g.drawImage2(im.loadcheck(3,6,0),cam_pos_x-w/2+100,cam_pos_y+30);
      }
      if(type==ENEMY_1){
        int range = 7;
        // Animation steps every 7 frames through 0,1,2,3,2,1. For example, tm 35 gives se 5, which
        // is drawn as frame 1.
        int se = (tm/range)%6;
        int sek = se;
        if(se==4){
          sek = 2;
        }
        if(se==5){
          sek = 1;
        }
        g.drawImage2(im.loadcheck(1,16,sek),cam_pos_x-10,cam_pos_y+6-20);
      }
      if(type==ENEMY_2){
        int range = 7;
        int se = (tm/range)%6;
        int sek = se;
        if(se==4){
          sek = 2;
        }
        if(se==5){
          sek = 1;
        }
        g.drawImage2(im.loadcheck(1,18,sek),cam_pos_x-10,cam_pos_y+6-20);
      }
      if(type==POWER_UP){
        g.drawImage(im.loadcheck(1,15,0),cam_pos_x+w/2,cam_pos_y+h/2);
        g.drawImage(im.loadcheck(1,14,0),cam_pos_x+w/2,cam_pos_y+h/2);
      }
      if(type==ENEMY_NEEDLE_1){
        int range = 7;
        int se = (tm/range)%6;
        int sek = se;
        if(se==4){
          sek = 2;
        }
        if(se==5){
          sek = 1;
        }
        g.drawImage2(im.loadcheck(1,22,sek),cam_pos_x-10,cam_pos_y+6-20-4);
      }
      if(type==ENEMY_2_NEEDLE){
        int range = 7;
        int se = (tm/range)%6;
        int sek = se;
        if(se==4){
          sek = 2;
        }
        if(se==5){
          sek = 1;
        }
        g.drawImage2(im.loadcheck(1,23,sek),cam_pos_x-10,cam_pos_y+6-20-4);
      }
      if(type==ENEMY_2_NEEDLE_BIG){
        int range = 7;
        int se = (tm/range)%6;
        int sek = se;
        if(se==4){
          sek = 2;
        }
        if(se==5){
          sek = 1;
        }
        int rm=-10;
        int rma=-12;
        g.drawImage2(im.loadcheck(1,24,sek),cam_pos_x-10+rm,cam_pos_y+6-20-4+rma);
        if(free[4]==1){
          g.drawImage2(im.loadcheck(1,9,0),cam_pos_x+75+rm,cam_pos_y+58+rma);
        }
      }
      if(type==CANNON_1){
        int rm=-10;
        if(type2 != 4){
          g.drawImage2(im.loadcheck(1,25,0),cam_pos_x-10,cam_pos_y-16+rm);
        }else{
          g.drawImage2(im.loadcheck(1,8,0),cam_pos_x-10,cam_pos_y-16+rm);
        }
      }
      if(type==JUMP_CAT){
        g.drawImage(im.loadcheck(1,27,0),cam_pos_x+w/2,cam_pos_y+h/2);
      }
      if(type==MEGA_STONE){
        g.drawImage(im.loadcheck(1,28,0),cam_pos_x+w/2,cam_pos_y+h/2);
      }
      if(type==SWITCH_1){
        int img_num = 29;
        if(free[0]==1){
          img_num = 30;
        }
        g.drawImage(im.loadcheck(1,img_num,0),cam_pos_x+w/2,cam_pos_y+h/2-16+2);
      }
      if(type==CROUD_FAKE_1){
        if(tm>=1){
          int go=1;
          int gp=31;
          // Before contact the cloud shows image 2/12; after contact it shows 1/31, the image
          // create sized it from.
          if(free[0]==0){
            go=2;
            gp=12;
          }
          g.drawImage(im.loadcheck(go,gp,0),cam_pos_x+w/2,cam_pos_y+h/2);
        }
        if(free[3]>=90){
          g.drawImage(im.loadcheck(3,12,0),cam_pos_x+w/2,cam_pos_y+h/2-45,0.65f,0);
        }
      }
      if(type==CROUD_FAKE_2){
        if(tm>=1){
          int go=1;
          int gp=31;
          // The frame count free[2], bounded to 0–255, is passed to g.setClear before drawing and
          // reset after.
          int clearp = m.iover(free[2],0,255);
          g.setClear(clearp);
          g.drawImage(im.loadcheck(go,gp,0),cam_pos_x+w/2,cam_pos_y+h/2);
          g.setClearre();
        }
        if(free[3]>=90){
          g.drawImage(im.loadcheck(3,12,0),cam_pos_x+w/2,cam_pos_y+h/2-45,0.65f,0);
        }
      }
      if(type==SAVE_POINT_FAKE_1){
        if(free[0]==0){
          g.drawImage(im.loadcheck(2,20,0),cam_pos_x+w/2-8,cam_pos_y+h/2);
        }else{
          g.drawImage(im.loadcheck(1,10,0),cam_pos_x+w/2-8,cam_pos_y+h/2);
        }
      }
      if(type==FAKE_ENEMY_LOGO){
        g.drawImage(im.loadcheck(3,0,1),cam_pos_x+w/2,cam_pos_y+h/2,0.80f,0);
      }
      if(type==FALL_WALL){
        // The arm angle is passed to g.drawImage, and the image is raised by the same 12*angle/90
        // used for the hit boxes, up to 12 at 90.
        float imgx = cam_pos_x+w/2-8;
        float imgy = cam_pos_y+h/2;
        float ag = freef[0];
        float imge = imgy - 12*ag/90;
        g.drawImage(im.loadcheck(1,11,0),(int)imgx,(int)imge,1,ag);
      }
      if(type==TREE_FAKE_1){
        g.drawImage(im.loadcheck(1,12,0),cam_pos_x+w/2,cam_pos_y+h/2);
      }
      if(type==TREE_FAKE_2){
        g.drawImage(im.loadcheck(1,13,0),cam_pos_x+w/2,cam_pos_y+h/2+-10);
      }
      if(back_num==0){
        // The hit box outline is drawn when s.decision_flag equals ImageIndex.IND_ON.
        if(s.decision_flag==ImageIndex.IND_ON){
          g.sc(255);
          g.drawRect(cam_pos_x,cam_pos_y,w,h,0,0);
        }
      }
    }
  }
}
