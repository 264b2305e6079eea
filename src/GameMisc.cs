/*
 * Converts pixel offsets to and from percentages of the game display size.
 */
using DxLibDLL;

public class GameMisc : SetVoid {

	public void init() {
	}
	public void run() {
	}
	public float x_x_per_change( int x1 ) {
		// 1f makes the division float; 200 on a width of 800 gives 25.
		return 1f * x1 / s.game_display_w * 100;
	}
	public float y_y_per_change( int y1 ) {
		return 1f * y1 / s.game_display_h * 100;
	}

	public float x_per_x_change( float x_per ) {
		return 1f * x_per * s.game_display_w / 100;
	}
	public float y_per_y_change( float y_per ) {
		return 1f * y_per * s.game_display_h / 100;
	}

	public void center_img_release( int slot ) {
		im.img_release_part( 1, slot );
	}
}
