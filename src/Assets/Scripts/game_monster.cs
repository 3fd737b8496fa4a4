/*
 * Drives the enemy. Start picks a random monster type and background, and Update steers the
 * monster and the radar pad toward the fighter. FixedUpdate fires item1 on a timer and removes the
 * monster once game_class.monster_hp reaches 0. The chosen monster_type stays in game_class, where
 * game_monster_shoot reads it for its bullet sprite, and monster_angle is published there each
 * frame. Removal raises gen_monster_no and total_monster and sets monster_timer to 30;
 * total_monster raises the damage that monster bullets deal.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class game_monster : MonoBehaviour
{
	public float monster_pos_x;

	public float monster_pos_y;

	public float fighter_pos_x;

	public float fighter_pos_y;

	public float monster_angle;

	public int screen_resolution_x;

	public int screen_resolution_y;

	public int shoot_timer;

	public GameObject item1;

	public game_monster()
	{
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
	}

	public void Start()
	{
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
		// Integer Range excludes its maximum, so this yields 1, 2 or 3.
		game_class.monster_type = UnityEngine.Random.Range(1, 4);
		((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create((Texture2D)Resources.Load(RuntimeServices.op_Addition("monster_", game_class.monster_type)), new Rect(0, 0, 300, 600), new Vector2(0.5f, 0.5f));
		// Yields 1 or 2 and swaps the sprite on the scene object named "bg".
		game_class.game_bg = UnityEngine.Random.Range(1, 3);
		((SpriteRenderer)GameObject.Find("bg").GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create((Texture2D)Resources.Load(RuntimeServices.op_Addition("bg_", game_class.game_bg)), new Rect(0, 0, 1024, 1024), new Vector2(0.5f, 0.5f));
	}

	public void Update()
	{
		monster_pos_x = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.x;
		monster_pos_y = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.y;
		// The fighter exists as two objects, "fighter" and "fighter_l"; fighter_land decides which
		// one is tracked.
		if (!game_class.fighter_land)
		{
			fighter_pos_x = ((Transform)GameObject.Find("fighter").GetComponent(typeof(Transform))).transform.position.x;
			fighter_pos_y = ((Transform)GameObject.Find("fighter").GetComponent(typeof(Transform))).transform.position.y;
		}
		else
		{
			fighter_pos_x = ((Transform)GameObject.Find("fighter_l").GetComponent(typeof(Transform))).transform.position.x;
			fighter_pos_y = ((Transform)GameObject.Find("fighter_l").GetComponent(typeof(Transform))).transform.position.y;
		}
		// Within 2 units on both axes the monster stops with zero velocity and keeps its last
		// heading.
		if (Mathf.Abs(fighter_pos_x - monster_pos_x) > 2 || Mathf.Abs(fighter_pos_y - monster_pos_y) > 2)
		{
			// Atan gives -90..90. Adding 90 when the fighter is to the right and -90 when it is to
			// the left turns this into a sprite rotation. Example: fighter straight left (dy 0)
			// gives -90, and the travel angle of -180 points along -x. Fighter straight right
			// gives 90 and a travel angle of 0, along +x. The nested y checks assign the same
			// value either way.
			float angle = Mathf.Rad2Deg * Mathf.Atan((fighter_pos_y - monster_pos_y) / (fighter_pos_x - monster_pos_x));
			if (fighter_pos_x > monster_pos_x)
			{
				if (fighter_pos_y >= monster_pos_y)
				{
					monster_angle = 90 + angle;
				}
				else
				{
					monster_angle = 90 + angle;
				}
			}
			if (fighter_pos_x <= monster_pos_x)
			{
				if (fighter_pos_y >= monster_pos_y)
				{
					monster_angle = -90 + angle;
				}
				else
				{
					monster_angle = -90 + angle;
				}
			}
			// A fighter at exactly (0,0) resets the heading to 0.
			if (fighter_pos_x == 0 && fighter_pos_y == 0)
			{
				monster_angle = 0;
			}
			game_class.monster_angle = monster_angle;
			Quaternion rotation = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.rotation;
			Vector3 vector = rotation.eulerAngles;
			vector.z = monster_angle;
			rotation.eulerAngles = vector;
			((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.rotation = rotation;
			// The radar pad shows the same heading as the monster.
			Quaternion radar_rotation = ((Transform)GameObject.Find("radar_pad").GetComponent(typeof(Transform))).transform.rotation;
			Vector3 radar_vector = radar_rotation.eulerAngles;
			radar_vector.z = monster_angle;
			radar_rotation.eulerAngles = radar_vector;
			((Transform)GameObject.Find("radar_pad").GetComponent(typeof(Transform))).transform.rotation = radar_rotation;
			// The travel direction is 90 degrees less than the sprite angle, so 90 is subtracted
			// before taking cos and sin.
			angle = (float)(Mathf.Deg2Rad * (monster_angle - 90.0));
			((Rigidbody2D)this.gameObject.GetComponent(typeof(Rigidbody2D))).velocity = new Vector2(game_class.monster_speed * Mathf.Cos(angle), game_class.monster_speed * Mathf.Sin(angle));
		}
		else
		{
			((Rigidbody2D)this.gameObject.GetComponent(typeof(Rigidbody2D))).velocity = new Vector2(0, 0);
		}
	}

	public void FixedUpdate()
	{
		// shoot_timer counts up to 500. After each shot it restarts from Range(max-30, max)*3, so
		// the gap is 500 minus that value. Example: a monster_max_shoot_timer of 100 gives a
		// restart of 210..297, so the next shot comes after about 203..290 steps. A smaller
		// monster_max_shoot_timer means a longer gap.
		if (shoot_timer >= 500)
		{
			shoot_timer = UnityEngine.Random.Range(game_class.monster_max_shoot_timer - 30, game_class.monster_max_shoot_timer) * 3;
			UnityEngine.Object.Instantiate(item1, new Vector3(((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.x, ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.y, 0), Quaternion.identity);
		}
		else
		{
			shoot_timer++;
		}
		// This needs exactly 0, which is why game_item_shoot clamps monster_hp.
		if (game_class.monster_hp == 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
			game_class.monster_timer = 30;
			game_class.gen_monster_no++;
			game_class.total_monster++;
		}
	}

	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.name == "trap_point(Clone)")
		{
			Application.LoadLevel(0);
		}
		// Only a "monster 2" object is removed by a single player shot. Each such kill lowers
		// monster_max_shoot_timer by 5 while it is above 7, so it settles between 3 and 7 (10
		// becomes 5). Unlike the hp path, total_monster is not increased.
		if (coll.gameObject.name == "shoot(Clone)" && this.gameObject.name == "monster 2(Clone)")
		{
			if (game_class.monster_max_shoot_timer > 7)
			{
				game_class.monster_max_shoot_timer -= 5;
			}
			game_class.monster_timer = 30;
			game_class.gen_monster_no++;
			UnityEngine.Object.Destroy(this.gameObject);
		}
		if (coll.gameObject.name == "shoot 2(Clone)" && this.gameObject.name == "monster 2(Clone)")
		{
			if (game_class.monster_max_shoot_timer > 7)
			{
				game_class.monster_max_shoot_timer -= 5;
			}
			game_class.monster_timer = 30;
			game_class.gen_monster_no++;
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public void OnMouseDown()
	{
	}

	public void Main()
	{
	}
}
