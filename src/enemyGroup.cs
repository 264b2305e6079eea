/*
 * Keeps a fixed pool of 32 Enemy1 slots that are reused rather than reallocated: create claims the
 * first slot whose on is 0, run and draw visit only slots with on set, and all_delete frees every
 * slot. EnemyGroupFinal holds the type ids that create stores in Enemy1.type.
 */
using DxLibDLL;

public class EnemyGroupFinal : SetVoid {
	public int ENEMY_1 = 10001;
	public int ENEMY_2 = 10002;
	public int ENEMY_2_NEEDLE = 10003;
	public int ENEMY_2_NEEDLE_BIG = 10004;
	
	public int ENEMY_NEEDLE_1 = 10005;
	

	
	public int CANNON_1 = 10011;
	
	public int JUMP_CAT = 10021;
	
	public int MEGA_STONE = 10031;
	
	public int SWITCH_1 = 10041;
	
	public int CROUD_FAKE_1 = 10051;
	
	public int CROUD_FAKE_2 = 10061;
	
	public int FALL_WALL = 10071;
	
	public int FAKE_ENEMY_LOGO = 10081;
	public int SAVE_POINT_FAKE_1 = 10091;
	
	public int TREE_FAKE_1 = 10101;
	public int TREE_FAKE_2 = 10111;
	public int POWER_UP = 10200;
	
	public int THANKYOU_LOGO = 10300;
}

public class EnemyGroup : EnemyGroupFinal {
	public Enemy1[] enemy1 = new Enemy1[MAX2];
	public static int MAX2 = 32;
	public int initflag;
	
	public int max() { return MAX2; }
	/// <summary>
	/// The first call allocates each Enemy1 and hands it the shared m, g, im, input and s
	/// references; every call then resets all 32 slots.
	/// </summary>
	public void init() {
		if(initflag == 0) {
			initflag = 1;
			for(int i = 0; i < max(); i++) {
				enemy1[i] = new Enemy1();
				enemy1[i].set(m, g, im, input, s);
				enemy1[i].init();
			}
		}
		for(int i = 0; i < max(); i++) {
			enemy1[i].init();
		}
	}
	public int num_check() {
		int check_on = 0;
		
		for(int i = 0; i < max(); i++) {
			if(enemy1[i].on != 0) {
				check_on++;
			}
		}
		return check_on;
	}
	/// <summary>
	/// Enemy1.create runs after x, y and the types are set so it can size the enemy from its type;
	/// under_set_flag 1 then lifts y by that h, making the given y the bottom edge. When all 32
	/// slots are on, nothing is created and 0 is returned.
	/// </summary>
	public int create(float x, float y, int type, int type2, int type3, int under_set_flag, int free1, int free2) {
		int check_on = num_check();
		
		int i;
		
		int num = 0;
		
		if(check_on <= max() - 1) {
			for(i = 0; i < max(); i++) {
				num = i;
				if(enemy1[num].on == 0) {
					enemy1[num].init();
					enemy1[num].on = 1;

					enemy1[num].x = x;
					enemy1[num].y = y;
					enemy1[num].type = type;
					enemy1[num].type2 = type2;
					enemy1[num].type3 = type3;

					enemy1[num].num = num;
					
					enemy1[num].create();
					
					if(under_set_flag == 1) {
						enemy1[num].y = enemy1[num].y - enemy1[num].h;
					}
					break;
				}
			}
		}
		return num;
	}
	public void all_delete() {
		for(int i = 0; i < max(); i++) {
			if(enemy1[i].on != 0) {
				enemy1[i].on = 0;
			}
		}
	}
	public void run() {
		for(int i = 0; i < max(); i++) {
			if(enemy1[i].on != 0) {
				enemy1[i].run();
			}
		}
	}
	public void draw(int priority) {
		if(priority <= 98) {
			// 指定したプライオリティのみ描画
			for(int i = 0; i < max(); i++) {
				if(enemy1[i].on != 0) {
					if(enemy1[i].priority == priority) { 
						enemy1[i].draw();
					}
				}
			}
		} else {
			// priority 99 は最前列なのでここの条件　= 全部描画
			for(int i = 0; i < max(); i++) {
				if(enemy1[i].on != 0) {
					enemy1[i].draw();
				}
			}
		}
	}
}
