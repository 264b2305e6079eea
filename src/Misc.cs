using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

/// <summary>
/// Small helpers shared by every class: time, waits, the frame counter, maths in degrees, random
/// numbers, hit tests and the end flag. Every member works without init, since MainCanvas keeps
/// its own Misc that is never initialized.
/// </summary>
public class Misc {
	public int end_flag;
	// Link addresses from the settings, set by Summary.init.
	public string[] url = new string[2];

	private Random rnd = new Random();
	private Queue<long> fps_memo = new Queue<long>();

	public void init() {
		end_flag = 0;
	}

	public void end() {
		end_flag = 1;
	}

	public long get_time() {
		return Environment.TickCount64;
	}

	public void wait(long ms) {
		if(ms > 0) {
			Thread.Sleep((int)ms);
		}
	}

	/// <summary>
	/// Sleeps until before + ms; nothing when that time has passed.
	/// </summary>
	public void wait(long before, long now, long ms) {
		wait(before + ms - now);
	}

	/// <summary>
	/// Counts the calls made within the last second, so one call a frame gives the frame rate.
	/// </summary>
	public long FpsTimeFanction() {
		long now = get_time();
		fps_memo.Enqueue(now);
		while(fps_memo.Peek() <= now - 1000) {
			fps_memo.Dequeue();
		}
		return fps_memo.Count;
	}

	public int abs(int a) {
		return Math.Abs(a);
	}

	/// <summary>
	/// The upward part of a length r at an angle in degrees: angles turn counter-clockwise on the
	/// screen, whose y grows downward, so 90 is straight up. The callers rely on it: the fall wall's
	/// hit boxes run up its standing length, the title's bottom banner slides up into view, and the
	/// game-over and stage-clear logos shrink from 2 to 1 as they fade in.
	/// </summary>
	public float sin_r(float r, float th) {
		return -r * (float)Math.Sin(th * Math.PI / 180);
	}

	public float cos_r(float r, float th) {
		return r * (float)Math.Cos(th * Math.PI / 180);
	}

	public int iover(int a, int min, int max) {
		return Math.Clamp(a, min, max);
	}

	public float iover(float a, float min, float max) {
		return Math.Clamp(a, min, max);
	}

	public int pow_n(int a, int n) {
		int ret = 1;
		for(int i = 0; i < n; i++) {
			ret *= a;
		}
		return ret;
	}

	// 0 to n - 1.
	public int rand(int n) {
		return rnd.Next(n);
	}

	// 0 up to n.
	public float rand(float n) {
		return (float)rnd.NextDouble() * n;
	}

	// -n to n.
	public int rand2(int n) {
		return rnd.Next(-n, n + 1);
	}

	/// <summary>
	/// 1 when the point (px, py) lies inside the rectangle, else 0.
	/// </summary>
	public int rect_decision(int px, int py, int x, int y, int w, int h) {
		if(px >= x && px < x + w && py >= y && py < y + h) {
			return 1;
		}
		return 0;
	}

	public int strlength(string str) {
		return str.Length;
	}

	// A date-and-time name for a screenshot.
	public string filename_make() {
		return DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");
	}

	/// <summary>
	/// Opens link n from the settings with the system's handler for addresses.
	/// </summary>
	public void url_open(int n) {
		try {
			Process.Start(new ProcessStartInfo(url[n]) { UseShellExecute = true });
		} catch(Win32Exception) {
			// No handler for addresses on this system: nothing opens.
		}
	}
}
