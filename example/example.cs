// The host's part: what Unity's scenes and player would do. It builds each level's objects and prefabs,
// runs frames and reports touches and contacts, as the commands on standard input say, one a line.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class game_host
{
	/// <summary>
	/// Level 0 is built before any command is read. A command that throws prints its innermost
	/// exception's message, and the loop reads the next line.
	/// </summary>
	public static void Main ()
	{
		load (0);
		string line;
		// The loop ends when Application.quit is set or standard input runs out.
		while (!Application.quit && (line = Console.ReadLine ()) != null) {
			try {
				command (line);
			} catch (Exception e) {
				Console.WriteLine ("error: " + e.GetBaseException ().Message);
			}
		}
	}

	public static void command (string line)
	{
		// The line splits at the first space only, so "hit shoot|monster" gives the command "hit"
		// and the rest "shoot|monster". A bare "show" gives an empty rest.
		string[] words = line.Trim ().Split (' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
		case "down":
			find (rest)?.SendMessage ("OnMouseDown");
			break;
		case "up":
			find (rest)?.SendMessage ("OnMouseUp");
			break;
		case "mouse":
			// "mouse 120 340" sets the position to (120, 340, 0). Fewer than two numbers throw,
			// and Main reports the error.
			float[] xy = rest.Split (' ').Select (float.Parse).ToArray ();
			Input.mousePosition = new Vector3 (xy[0], xy[1], 0);
			break;
		case "frames":
			// Keys are cleared after each frame, so a "back" press lasts one frame. settle runs
			// inside the loop, so a level asked for in one frame is built before the next frame
			// runs.
			for (int n = int.Parse (rest); n > 0; n--) {
				GameObject.frame ();
				Input.keys.Clear ();
				settle ();
			}
			break;
		case "hit":
		case "part":
			// The two names are split at '|' and trimmed in find. A missing second name becomes
			// "", which find reports as no object.
			string[] pair = rest.Split ('|');
			GameObject a = find (pair[0]), b = find (pair.Length > 1 ? pair[1] : "");
			string message = words[0] == "hit" ? "OnCollisionEnter2D" : "OnCollisionExit2D";
			if (a != null && b != null) {
				// Each side gets a Collision2D naming the other, so both objects' scripts see the
				// same contact.
				a.SendMessage (message, new Collision2D { gameObject = b });
				b.SendMessage (message, new Collision2D { gameObject = a });
			}
			break;
		case "back":
			Input.keys.Add (KeyCode.Escape);
			break;
		case "show":
			show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
		// A level asked for while a message was being handled loads before the next command.
		settle ();
	}

	static GameObject find (string name)
	{
		GameObject o = GameObject.Find (name.Trim ());
		if (o == null)
			Console.WriteLine ("no object: " + name);
		return o;
	}

	// A level asked for by Application.LoadLevel takes effect at the end of the frame or message.
	static void settle ()
	{
		// next_level is reset before load, so a level asked for during that load is picked up on
		// the next pass rather than lost.
		while (Application.next_level >= 0) {
			int level = Application.next_level;
			Application.next_level = -1;
			load (level);
		}
	}

	public static void load (int level)
	{
		GameObject.scene.Clear ();
		Application.loadedLevel = level;
		Console.WriteLine ("level " + level);
		// Level 0 builds five menu buttons, 1 the battle, 2 the score digits and three buttons,
		// and 3 one back button. Any other number leaves the scene empty.
		if (level == 0)
			foreach (string name in new[] { "menu_choice_fighter1", "menu_choice_fighter2", "menu_choice_fighter3", "obrefen", "button_tutorial" })
				make (name, typeof (menu_button_fighter));
		if (level == 1)
			battle ();
		if (level == 2) {
			make ("char_ten", typeof (SpriteRenderer));
			make ("char_digit", typeof (SpriteRenderer));
			make ("button_back", typeof (end_button_back));
			make ("button_fb", typeof (end_button_share));
			make ("button_wtsapp", typeof (end_button_share));
		}
		if (level == 3)
			make ("button_back", typeof (tut_button_back));
	}

	static void battle ()
	{
		GameObject touchpad = make ("touchpad", typeof (game_fighter));
		GameObject pivot = make ("fighter_pivot");
		// The chain is touchpad, then fighter_pivot, then fighter, so moving or turning the
		// touchpad carries the sprite with it.
		pivot.transform.parent = touchpad.transform;
		make ("fighter", typeof (SpriteRenderer)).transform.parent = pivot.transform;
		make ("fighter_l", typeof (game_fighter_l), typeof (SpriteRenderer));
		foreach (string name in new[] { "bg", "radar_pad", "char_ten", "char_digit" })
			make (name, typeof (SpriteRenderer));
		for (int k = 0; k < 10; k++) {
			// There are ten marks per side at y 13: for k = 0 they sit at x -2.6 and 2.6, and for
			// k = 9 at -0.8 and 0.8.
			make ("user_hp", typeof (game_hp), typeof (SpriteRenderer)).transform.position = new Vector3 (-2.6f + 0.2f * k, 13, 0);
			make ("monster_hp", typeof (game_hp), typeof (SpriteRenderer)).transform.position = new Vector3 (2.6f - 0.2f * k, 13, 0);
		}
		GameObject spark = prefab ("spark", typeof (game_spark), typeof (SpriteRenderer));
		GameObject[] shots = new[] { "shoot", "shoot 1", "shoot 2" }.Select (name => prefab (name, typeof (game_item_shoot), typeof (SpriteRenderer), typeof (Rigidbody2D))).ToArray ();
		foreach (GameObject shot in shots)
			shot.GetComponent<game_item_shoot> ().spark = spark;
		GameObject monster_shoot = prefab ("monster_shoot", typeof (game_monster_shoot), typeof (SpriteRenderer), typeof (Rigidbody2D));
		GameObject barrier = prefab ("barrier", typeof (game_barrier), typeof (SpriteRenderer));
		barrier.GetComponent<SpriteRenderer> ().sprite = Sprite.Create ((Texture2D)Resources.Load ("barrier_1"), new Rect (0, 0, 300, 300), new Vector2 (0.5f, 0.5f));

		game_fighter fighter = touchpad.GetComponent<game_fighter> ();
		fighter.barrier = barrier;
		fighter.bomb_barrier = prefab ("bomb_point", typeof (game_bomb_point), typeof (SpriteRenderer));
		fighter.monster = prefab ("monster", typeof (game_monster), typeof (SpriteRenderer), typeof (Rigidbody2D));
		fighter.monster2 = prefab ("monster 2", typeof (game_monster), typeof (SpriteRenderer), typeof (Rigidbody2D));
		// Both monster prefabs fire the same monster_shoot prefab.
		fighter.monster.GetComponent<game_monster> ().item1 = fighter.monster2.GetComponent<game_monster> ().item1 = monster_shoot;
		fighter.item_trace = prefab ("trace", typeof (game_trace));

		game_button_shoot shoot = make ("button_shoot", typeof (game_button_shoot)).GetComponent<game_button_shoot> ();
		// The shoot button gets "shoot" and "shoot 2", and the hyper button gets "shoot 1".
		shoot.item1 = shots[0];
		shoot.item2 = shots[2];
		make ("button_hyper", typeof (game_button_hyper)).GetComponent<game_button_hyper> ().item1 = shots[1];
	}

	static GameObject make (string name, params Type[] parts)
	{
		GameObject o = new GameObject (name);
		// Components are added in the order given.
		foreach (Type part in parts)
			o.AddComponent (part);
		return o;
	}

	// A prefab: an object kept out of the scene, for the scripts to copy.
	static GameObject prefab (string name, params Type[] parts)
	{
		GameObject o = make (name, parts);
		// Once out of GameObject.scene, the object is not listed by show.
		GameObject.scene.Remove (o);
		return o;
	}

	static void show ()
	{
		foreach (FieldInfo f in typeof (game_class).GetFields ()) {
			object value = f.GetValue (null);
			// Arrays are joined with spaces, so bomb_x_01 prints as its four numbers on one line.
			Console.WriteLine (f.Name + " = " + (value is Array list ? string.Join (" ", list.Cast<object> ()) : value));
		}
		foreach (GameObject o in GameObject.scene) {
			string line = o.name + " at " + o.transform.position;
			SpriteRenderer look = o.GetComponent<SpriteRenderer> ();
			if (look != null)
				line += " sprite " + look.sprite?.texture.name + " colour " + look.color;
			Rigidbody2D body = o.GetComponent<Rigidbody2D> ();
			if (body != null)
				line += " velocity " + body.velocity;
			Console.WriteLine (line);
		}
	}
}
