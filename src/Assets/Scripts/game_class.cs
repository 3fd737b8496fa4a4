using UnityEngine;

// The game's shared state and rules: what the menu chose, the battle's numbers and the level's layout.
public class game_class {
	public static int game_mode;
	public static int fighter_type;
	public static int monster_type;
	public static int cool_timer;
	public static int shoot_hp;
	public static int user_hp;
	public static int monster_hp;
	public static int total_monster;
	public static int game_bg;
	public static int bomb_num;
	public static int monster_timer;
	public static int gen_monster_no;
	public static int monster_max_shoot_timer;

	public static float fighter_speed;
	public static float fighter_x;
	public static float fighter_y;
	public static float fighter_angle;
	public static float monster_angle;
	public static float monster_speed;
	public static float missile_speed = 10;
	public static float monster_shoot_speed = 5;

	public static bool fighter_land;
	public static bool fighter_coll;
	public static bool user_click;
	public static bool shoot_click;
	public static bool shoot_hyper;

	// The battle's field: a 7 x 6 grid of barrier spots, the vehicle points and the monsters' spots.
	public static float[] barrier_x_01 = {
		-9, -6, -3, 0, 3, 6, 9,
		-9, -6, -3, 0, 3, 6, 9,
		-9, -6, -3, 0, 3, 6, 9,
		-9, -6, -3, 0, 3, 6, 9,
		-9, -6, -3, 0, 3, 6, 9,
		-9, -6, -3, 0, 3, 6, 9 };
	public static float[] barrier_y_01 = {
		-10, -10, -10, -10, -10, -10, -10,
		-6, -6, -6, -6, -6, -6, -6,
		-2, -2, -2, -2, -2, -2, -2,
		2, 2, 2, 2, 2, 2, 2,
		6, 6, 6, 6, 6, 6, 6,
		10, 10, 10, 10, 10, 10, 10 };
	public static int[] barrier_type_01 = {
		1, 1, 1, 1, 1, 1, 1,
		1, 1, 1, 1, 1, 1, 1,
		1, 1, 1, 1, 1, 1, 1,
		1, 1, 1, 1, 1, 1, 1,
		1, 1, 1, 1, 1, 1, 1,
		1, 1, 1, 1, 1, 1, 1 };
	public static bool[] barrier_avail = new bool[42];
	public static float[] bomb_x_01 = { -4.5f, 4.5f, -4.5f, 4.5f };
	public static float[] bomb_y_01 = { -4, -4, 4, 4 };
	public static float[] monster_x_01 = { 0 };
	public static float[] monster_y_01 = { 8 };
	public static float[] monster_x_02 = { -11, 11, -11, 11 };
	public static float[] monster_y_02 = { -11, -11, 11, 11 };

	// A new battle; it keeps what the menu chose.
	public static void ResetVar () {
		user_hp = 100;
		monster_hp = 100;
		total_monster = 0;
		for (int i = 0; i < barrier_avail.Length; i++)
			barrier_avail[i] = true;
		bomb_num = bomb_x_01.Length;
		monster_timer = 0;
		gen_monster_no = 0;
		monster_speed = 1;
		monster_max_shoot_timer = 100;
		fighter_land = false;
		user_click = false;
		shoot_click = false;
		shoot_hyper = false;
	}

	// After a vehicle pick-up: the new fighter_type's numbers, as the menu gives them.
	public static void fighter_ch () {
		if (fighter_type == 1) {
			fighter_speed = 0.4f;
			cool_timer = 20;
			shoot_hp = 10;
		}
		if (fighter_type == 2) {
			fighter_speed = 0.5f;
			cool_timer = 40;
			shoot_hp = 15;
		}
		if (fighter_type == 3) {
			fighter_speed = 0.7f;
			cool_timer = 50;
			shoot_hp = 20;
		}
	}

	// The phone's back key: it quits on the menu and returns to the menu anywhere else.
	public static void BackButton () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Application.loadedLevel == 0)
				Application.Quit ();
			else
				Application.LoadLevel (0);
		}
	}
}
