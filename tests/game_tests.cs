/*
 * Drives the game through text commands sent to game_host and checks the shared static fields of
 * game_class and the objects in GameObject.scene after each step. Small helpers send commands,
 * capture printed output, find objects by name and read sprites and velocities. Each test loads a
 * level, or starts a battle through the menu, before it acts, so it begins from that level's
 * objects rather than from what an earlier test left. Many tests write game_class fields directly
 * to reach a state quickly, such as a dead monster or low hp.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The scripts share static state: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// The game played through the example's levels and the commands that drive them, one test a feature.
public class game_tests
{
	/// <summary>
	/// Commands run in order, and each one sees the state the previous one left.
	/// </summary>
	static void run (params string[] lines)
	{
		foreach (string line in lines)
			game_host.command (line);
	}

	// What the commands print.
	static string said (params string[] lines)
	{
		// Console output is captured so that commands which open a page can be checked by their
		// printed text.
		TextWriter before = Console.Out;
		StringWriter text = new StringWriter ();
		Console.SetOut (text);
		try {
			run (lines);
		} finally {
			// Output goes back to the console in a finally block, so an exception in a command
			// does not leave later output captured.
			Console.SetOut (before);
		}
		return text.ToString ();
	}

	static GameObject[] all (string name)
	{
		// Clones all share one name, such as "shoot(Clone)", so this returns each copy in scene
		// order.
		return GameObject.scene.Where (o => o.name == name).ToArray ();
	}

	static string sprite (string name)
	{
		// Resources.Load names each texture by its path, so the texture's name shows which sprite
		// a script chose.
		return GameObject.Find (name).GetComponent<SpriteRenderer> ().sprite.texture.name;
	}

	static (double, double) velocity (GameObject o)
	{
		Vector2 v = o.GetComponent<Rigidbody2D> ().velocity;
		// Rounding to 3 places lets the float velocities compare equal to plain numbers like (0,
		// 10).
		return (Math.Round (v.x, 3), Math.Round (v.y, 3));
	}

	// The menu's first fighter, and the battle's first two frames.
	static void battle ()
	{
		// Level 0 is the menu; picking fighter 1 moves to the battle, and two frames let the
		// battle's scripts run Start and one more frame.
		game_host.load (0);
		run ("down menu_choice_fighter1", "frames 2");
	}

	static GameObject monster_fires ()
	{
		// 500 is above the shoot limit of 100 that ResetVar sets, so the monster fires on the next
		// frames.
		GameObject.Find ("monster(Clone)").GetComponent<game_monster> ().shoot_timer = 500;
		run ("frames 2");
		return all ("monster_shoot(Clone)").Last ();
	}

	// Each barrier stands on a spot marked taken, and each taken spot holds one.
	static void barriers_match_spots ()
	{
		// Positions are paired as tuples from the two coordinate tables, then both sides are
		// sorted, so the order of creation does not matter and a missing or extra barrier fails
		// the check.
		var taken = Enumerable.Range (0, 42).Where (i => game_class.barrier_avail[i]).Select (i => (game_class.barrier_x_01[i], game_class.barrier_y_01[i]));
		var placed = all ("barrier(Clone)").Select (o => (o.transform.position.x, o.transform.position.y));
		Assert.Equal (taken.OrderBy (p => p), placed.OrderBy (p => p));
	}

	[Fact]
	public void menu_fighter_choice_sets_its_numbers_and_opens_the_battle ()
	{
		game_host.load (0);
		run ("down menu_choice_fighter2");
		Assert.Equal (1, Application.loadedLevel);
		// These are the numbers fighter_ch gives fighter_type 2.
		Assert.Equal ((2, 1, 0.5f, 40, 15), (game_class.fighter_type, game_class.game_mode, game_class.fighter_speed, game_class.cool_timer, game_class.shoot_hp));
	}

	[Fact]
	public void menu_opens_the_tutorial_and_the_studio_page ()
	{
		game_host.load (0);
		// The studio button prints "open" and a link; the tutorial button opens level 3.
		Assert.Contains ("open http://studio.example/", said ("down obrefen"));
		run ("down button_tutorial");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void back_returns_to_the_menu_and_the_back_key_quits_there ()
	{
		game_host.load (3);
		run ("down button_back");
		Assert.Equal (0, Application.loadedLevel);
		game_host.load (2);
		run ("down button_back");
		Assert.Equal (0, Application.loadedLevel);
		game_host.load (3);
		// The back key works through game_class.BackButton in a frame, so "frames 1" must follow
		// "back".
		run ("back", "frames 1");
		Assert.Equal (0, Application.loadedLevel);
		// Quit only sets a flag, so the flag is cleared here to show that the second back key,
		// pressed on the menu, sets it.
		Application.quit = false;
		run ("back", "frames 1");
		Assert.True (Application.quit);
	}

	[Fact]
	public void battle_starts_afresh_with_its_layout ()
	{
		// These stale values are set first so the next assert shows that starting a battle resets
		// them.
		game_class.total_monster = 7;
		game_class.user_hp = 5;
		game_class.shoot_hyper = true;
		battle ();
		// bomb_num is 4 because ResetVar takes it from the length of bomb_x_01.
		Assert.Equal ((100, 100, 0, 4, false), (game_class.user_hp, game_class.monster_hp, game_class.total_monster, game_class.bomb_num, game_class.shoot_hyper));
		Assert.Equal ("fighter_1", sprite ("fighter"));
		Assert.Equal (4, all ("bomb_point(Clone)").Length);
		// The first monster stands at the single spot from monster_x_01 and monster_y_01, at depth
		// 2.
		Assert.Equal (new Vector3 (0, 8, 2), GameObject.Find ("monster(Clone)").transform.position);
		barriers_match_spots ();
	}

	[Fact]
	public void holding_the_touchpad_steers_and_a_release_glides_to_the_edge ()
	{
		battle ();
		Transform touchpad = GameObject.Find ("touchpad").transform, fighter = GameObject.Find ("fighter").transform;
		run ("mouse 360 400", "down touchpad", "frames 8");
		Assert.Equal (0, touchpad.position.x);
		run ("frames 1");
		Assert.Equal (0.1, fighter.position.x, 3);
		Assert.Equal (-90, GameObject.Find ("fighter_pivot").transform.rotation.eulerAngles.z);
		Assert.NotEmpty (all ("trace(Clone)"));
		run ("up touchpad", "frames 1");
		Assert.Equal (0.2, fighter.position.x, 3);
		run ("frames 1");
		Assert.InRange (fighter.position.x, 0.29, 0.2995);
		// Moving the touchpad near the edge shows that one frame leaves the fighter at x 12.
		touchpad.position = new Vector3 (11.95f, 0, 0);
		run ("frames 1");
		Assert.Equal (12, fighter.position.x);
	}

	[Fact]
	public void shoot_button_fires_from_the_vehicle_for_5_hp ()
	{
		battle ();
		run ("down button_shoot", "up button_shoot");
		// One shot costs 5 hp: 100 becomes 95.
		Assert.Equal (95, game_class.user_hp);
		Assert.Single (all ("shoot(Clone)"));
		game_class.fighter_land = true;
		// Fighter 1 has a cool_timer of 20, so 21 frames clear the cooldown; on land, "shoot 2"
		// comes from fighter_l's position.
		run ("frames 21", "down button_shoot");
		Assert.Equal (GameObject.Find ("fighter_l").transform.position, all ("shoot 2(Clone)").Single ().transform.position);
	}

	[Fact]
	public void no_shot_in_the_cooldown_without_a_vehicle_or_at_30_hp ()
	{
		battle ();
		// The second press falls inside the cooldown, and the presses at 30 hp and with
		// fighter_type 0 fire nothing, so only one shot exists.
		run ("down button_shoot", "down button_shoot", "frames 21");
		game_class.user_hp = 30;
		run ("down button_shoot");
		// hp is set back by hand, so the final assert shows only that the last press took nothing.
		game_class.user_hp = 100;
		game_class.fighter_type = 0;
		run ("down button_shoot");
		Assert.Single (all ("shoot(Clone)"));
		Assert.Equal (100, game_class.user_hp);
	}

	[Fact]
	public void hyper_button_fires_the_hyper_shot_with_a_vehicle ()
	{
		battle ();
		// The hyper shot uses the bullet_1_2 sprite and clears shoot_hyper.
		run ("down button_hyper", "frames 1");
		Assert.Equal ("bullet_1_2", sprite ("shoot 1(Clone)"));
		Assert.False (game_class.shoot_hyper);
		game_class.fighter_type = 0;
		run ("down button_hyper");
		Assert.Single (all ("shoot 1(Clone)"));
	}

	[Fact]
	public void shot_flies_the_steering_way_hurts_the_monster_and_expires ()
	{
		battle ();
		// A target straight above the fighter gives a velocity of (0, missile_speed) = (0, 10).
		game_class.fighter_x = 0;
		game_class.fighter_y = 100;
		run ("down button_shoot", "frames 1");
		GameObject shot = all ("shoot(Clone)").Single ();
		Assert.Equal ("bullet_1_1", sprite ("shoot(Clone)"));
		Assert.Equal ((0, 10), velocity (shot));
		run ("frames 200");
		Assert.DoesNotContain (shot, GameObject.scene);

		// A hit takes fighter 1's shoot_hp of 10: 100 becomes 90; the shot goes away and leaves a
		// spark.
		run ("down button_shoot", "hit shoot(Clone)|monster(Clone)");
		Assert.Equal (90, game_class.monster_hp);
		Assert.Empty (all ("shoot(Clone)"));
		GameObject spark = all ("spark(Clone)").Single ();
		// The spark is still there, tinted, after 2 frames and gone after 11.
		run ("frames 2");
		Assert.Contains (spark, GameObject.scene);
		Assert.NotEqual (Color.white, spark.GetComponent<SpriteRenderer> ().color);
		run ("frames 9");
		Assert.DoesNotContain (spark, GameObject.scene);

		game_class.fighter_land = true;
		// The land shot "shoot 2" takes the monster from 90 to 30.
		run ("frames 10", "down button_shoot", "hit shoot 2(Clone)|monster(Clone)");
		Assert.Equal (30, game_class.monster_hp);
	}

	[Fact]
	public void monster_hunts_fires_dies_and_comes_back_stronger ()
	{
		battle ();
		GameObject monster = GameObject.Find ("monster(Clone)");
		// The touchpad is 6 to the right of the monster at (0, 8), so the radar turns to 90 and
		// the monster moves at monster_speed 1 along x.
		GameObject.Find ("touchpad").transform.position = new Vector3 (6, 8, 0);
		run ("frames 1");
		Assert.Equal (90, GameObject.Find ("radar_pad").transform.rotation.eulerAngles.z);
		Assert.Equal ((1, 0), velocity (monster));
		monster_fires ();
		game_class.monster_hp = 0;
		game_class.user_hp = 50;
		run ("frames 1");
		Assert.DoesNotContain (monster, GameObject.scene);
		Assert.Equal (1, game_class.total_monster);
		run ("frames 30");
		Assert.Single (all ("monster(Clone)"));
		// After the respawn the monster is back at 100 hp, user hp has gone from 50 to 80, and the
		// monster is faster at 1.1 and has a shoot limit of 107.
		Assert.Equal ((100, 80, 1.1f, 107), (game_class.monster_hp, game_class.user_hp, game_class.monster_speed, game_class.monster_max_shoot_timer));
	}

	[Fact]
	public void a_new_monster_brings_barriers_to_free_spots ()
	{
		battle ();
		foreach (GameObject barrier in all ("barrier(Clone)"))
			UnityEngine.Object.Destroy (barrier);
		// With every barrier gone and every spot marked free, a new monster puts 1 to 3 barriers
		// on free spots.
		Array.Fill (game_class.barrier_avail, false);
		game_class.monster_hp = 0;
		run ("frames 31");
		Assert.InRange (all ("barrier(Clone)").Length, 1, 3);
		barriers_match_spots ();
	}

	[Fact]
	public void monster_shot_hurts_the_fighter_and_is_stopped ()
	{
		battle ();
		// With total_monster at 2, a monster shot flies at (0, -5) and takes the fighter from 100
		// to 68.
		game_class.total_monster = 2;
		GameObject shot = monster_fires ();
		Assert.Equal ((0, -5), velocity (shot));
		run ("hit monster_shoot(Clone)|fighter");
		Assert.Equal (68, game_class.user_hp);
		Assert.DoesNotContain (shot, GameObject.scene);

		shot = monster_fires ();
		// One hit from the player's shot leaves the monster shot in the scene; a second, fired
		// after the cooldown, removes it.
		run ("down button_shoot", "hit monster_shoot(Clone)|shoot(Clone)");
		Assert.Contains (shot, GameObject.scene);
		run ("frames 21", "down button_shoot", "hit monster_shoot(Clone)|shoot(Clone)");
		Assert.DoesNotContain (shot, GameObject.scene);

		// A shot at 20 hp drops hp to 0 and loads level 2.
		game_class.user_hp = 20;
		monster_fires ();
		run ("hit monster_shoot(Clone)|fighter");
		Assert.Equal ((0, 2), (game_class.user_hp, Application.loadedLevel));
	}

	[Fact]
	public void barrier_cracks_under_monster_shots_and_frees_its_spot ()
	{
		battle ();
		GameObject barrier = GameObject.Find ("barrier(Clone)"), shot = monster_fires ();
		run ("hit monster_shoot(Clone)|barrier(Clone)");
		Assert.DoesNotContain (shot, GameObject.scene);
		Assert.Equal (20, barrier.GetComponent<game_barrier> ().barrier_hp);
		Assert.Equal ("barrier_" + game_class.game_bg + "b", sprite ("barrier(Clone)"));
		// 3 - game_bg swaps between background 1 and 2, and the cracked barrier's sprite follows
		// on the next frame.
		game_class.game_bg = 3 - game_class.game_bg;
		run ("frames 1");
		Assert.Equal ("barrier_" + game_class.game_bg + "b", sprite ("barrier(Clone)"));
		monster_fires ();
		run ("hit monster_shoot(Clone)|barrier(Clone)");
		Assert.DoesNotContain (barrier, GameObject.scene);
		barriers_match_spots ();
	}

	[Fact]
	public void fighter_takes_a_land_vehicle_and_the_monster_crushes_the_points ()
	{
		battle ();
		GameObject.Find ("bomb_point(Clone)").GetComponent<game_bomb_point> ().bomb_type = 2;
		game_class.user_hp = 20;
		run ("hit bomb_point(Clone)|fighter");
		// Landing on a type 2 point raises hp from 20 to 90, sets fighter_ch's type 2 numbers, and
		// uses up one of the 4 points.
		Assert.Equal ((2, true, 90, 0.5f, 40, 15, 3), (game_class.fighter_type, game_class.fighter_land, game_class.user_hp, game_class.fighter_speed, game_class.cool_timer, game_class.shoot_hp, game_class.bomb_num));
		Assert.Equal (("fighter_2", "none"), (sprite ("fighter_l"), sprite ("fighter")));
		run ("hit bomb_point(Clone)|monster(Clone)", "hit bomb_point(Clone)|monster(Clone)", "hit bomb_point(Clone)|monster(Clone)");
		Assert.Equal (0, game_class.bomb_num);
		// The monster removes all the points; one comes back on the 50th frame.
		run ("frames 49");
		Assert.Empty (all ("bomb_point(Clone)"));
		run ("frames 1");
		Assert.Single (all ("bomb_point(Clone)"));
		Assert.Equal (1, game_class.bomb_num);
	}

	[Fact]
	public void an_air_vehicle_heals_up_to_100 ()
	{
		battle ();
		GameObject.Find ("bomb_point(Clone)").GetComponent<game_bomb_point> ().bomb_type = 3;
		game_class.user_hp = 50;
		// An air vehicle takes hp from 50 to 100 and no higher.
		run ("hit bomb_point(Clone)|fighter_l");
		Assert.Equal ((3, false, 100, 0.7f, 50, 20), (game_class.fighter_type, game_class.fighter_land, game_class.user_hp, game_class.fighter_speed, game_class.cool_timer, game_class.shoot_hp));
		Assert.Equal ("fighter_3", sprite ("fighter"));
	}

	[Fact]
	public void hp_bars_grey_the_segments_above_the_hp ()
	{
		battle ();
		game_class.user_hp = 75;
		game_class.monster_hp = 40;
		run ("frames 1");
		Func<string, double[]> grey = name => all (name).Where (o => o.GetComponent<SpriteRenderer> ().color.Equals (Color.grey)).Select (o => Math.Round (o.transform.position.x, 1)).OrderBy (x => x).ToArray ();
		// Segments are 0.2 apart; 75 hp greys three user segments and 40 hp greys six monster
		// segments.
		Assert.Equal (new[] { -1.2, -1, -0.8 }, grey ("user_hp"));
		Assert.Equal (new[] { 1.6, 1.8, 2, 2.2, 2.4, 2.6 }, grey ("monster_hp"));
	}

	[Fact]
	public void kill_count_shows_two_digits_in_the_battle_and_at_the_end ()
	{
		battle ();
		game_class.monster_hp = 0;
		run ("frames 2");
		Assert.Equal (("char_0", "char_1"), (sprite ("char_ten"), sprite ("char_digit")));
		// An unchanged count makes no new sprite.
		Sprite shown = GameObject.Find ("char_digit").GetComponent<SpriteRenderer> ().sprite;
		run ("frames 1");
		Assert.Same (shown, GameObject.Find ("char_digit").GetComponent<SpriteRenderer> ().sprite);
		// Level 2 shows the same two digits for a count of 12: tens char_1 and units char_2.
		game_class.total_monster = 12;
		game_host.load (2);
		run ("frames 1");
		Assert.Equal (("char_1", "char_2"), (sprite ("char_ten"), sprite ("char_digit")));
	}

	[Fact]
	public void wear_costs_15_hp_every_500_frames_above_30_and_the_vehicle_at_30 ()
	{
		battle ();
		// With the 2 frames from battle, this makes 500 frames, and wear takes 15: 100 becomes 85.
		run ("frames 498");
		Assert.Equal (85, game_class.user_hp);
		game_class.user_hp = 40;
		// From 40, wear leaves 25 and drops the vehicle to fighter_0; at 25, the next 500 frames
		// take nothing.
		run ("frames 500");
		Assert.Equal ((25, 0, "fighter_0"), (game_class.user_hp, game_class.fighter_type, sprite ("fighter")));
		run ("frames 500");
		Assert.Equal (25, game_class.user_hp);
	}

	[Fact]
	public void share_buttons_carry_the_kill_count ()
	{
		// Both share texts carry the kill count set here.
		game_class.total_monster = 3;
		game_host.load (2);
		string text = said ("down button_fb", "down button_wtsapp");
		Assert.Contains ("open https://www.facebook.com/dialog/feed?", text);
		Assert.Contains ("&description=I have killed 3 monster(s) in Earth Defense Force&", text);
		Assert.Contains ("open whatsapp://send?text=I have killed 3 monster(s) in Earth Defense Force", text);
	}
}
