/*
 * Player bullet: when spawned, it picks its sprite and aims along game_class.fighter_x/fighter_y,
 * each scaled by the screen size, then flies at game_class.missile_speed. When it hits a monster
 * it spawns a spark and lowers the shared game_class.monster_hp, which game_monster checks in
 * FixedUpdate to remove the monster. The bullet removes itself on monster contact, or after about
 * 200 fixed steps.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class game_item_shoot : MonoBehaviour
{
	public float speed_x;

	public float speed_y;

	public int screen_resolution_x;

	public int screen_resolution_y;

	public int kill_timer;

	public GameObject spark;

	public game_item_shoot()
	{
		speed_x = 1.0f;
		speed_y = 1.0f;
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
	}

	public void Start()
	{
		// game_class.shoot_hyper is a one-shot flag: the first bullet that sees it gets the "_2"
		// texture (for example "bullet_2_2" when fighter_type is 2) and clears the flag, so the
		// next bullet uses "_1" again.
		if (game_class.shoot_hyper)
		{
			((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create((Texture2D)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("bullet_", game_class.fighter_type), "_2")), new Rect(0, 0, 150, 300), new Vector2(0.5f, 0.5f));
			game_class.shoot_hyper = false;
		}
		else
		{
			((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create((Texture2D)Resources.Load(RuntimeServices.op_Addition(RuntimeServices.op_Addition("bullet_", game_class.fighter_type), "_1")), new Rect(0, 0, 150, 300), new Vector2(0.5f, 0.5f));
		}
		// These are read again here because the angle below divides by them.
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
		float angle = 0;
		// Atan only returns -90..90 degrees, so the branches add 180 when x is negative to reach
		// the left half. Example: x negative and y zero give atan 0 and an angle of 180, a shot to
		// the left.
		if (game_class.fighter_y >= 0 && game_class.fighter_x >= 0)
		{
			angle = Mathf.Rad2Deg * Mathf.Atan(game_class.fighter_y / screen_resolution_y / (game_class.fighter_x / screen_resolution_x));
			// With both values at zero the ratio is 0/0, so the shot is forced straight up (90).
			if (game_class.fighter_y == 0 && game_class.fighter_x == 0)
			{
				angle = 90;
			}
		}
		else if (game_class.fighter_y < 0 && game_class.fighter_x >= 0)
		{
			angle = Mathf.Rad2Deg * Mathf.Atan(game_class.fighter_y / screen_resolution_y / (game_class.fighter_x / screen_resolution_x));
		}
		else if (game_class.fighter_y <= 0 && game_class.fighter_x < 0)
		{
			angle = 180 + Mathf.Rad2Deg * Mathf.Atan(game_class.fighter_y / screen_resolution_y / (game_class.fighter_x / screen_resolution_x));
		}
		else if (game_class.fighter_y > 0 && game_class.fighter_x < 0)
		{
			angle = 180 + Mathf.Rad2Deg * Mathf.Atan(game_class.fighter_y / screen_resolution_y / (game_class.fighter_x / screen_resolution_x));
		}
		Debug.Log(RuntimeServices.op_Addition(angle, " testing"));
		Quaternion rotation = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.rotation;
		Vector3 vector = rotation.eulerAngles;
		// A shot at 90 degrees keeps z at 0, so the sprite's unrotated orientation matches upward
		// travel; a shot at 180 gets z 90.
		vector.z = angle - 90;
		rotation.eulerAngles = vector;
		((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.rotation = rotation;
		((Rigidbody2D)this.gameObject.GetComponent(typeof(Rigidbody2D))).velocity = new Vector2(game_class.missile_speed * Mathf.Cos(Mathf.Deg2Rad * angle), game_class.missile_speed * Mathf.Sin(Mathf.Deg2Rad * angle));
	}

	public void OnCollisionEnter2D(Collision2D coll)
	{
		Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(coll.gameObject.name, " "), this.gameObject.name));
		if (coll.gameObject.name == "monster(Clone)" || coll.gameObject.name == "monster_shoot(Clone)")
		{
			if (coll.gameObject.name == "monster(Clone)")
			{
				UnityEngine.Object.Instantiate(spark, new Vector3(((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.x, ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.y, 0), Quaternion.identity);
				game_class.monster_hp -= game_class.shoot_hp;
				// "shoot 2" bullets deal 50 on top of shoot_hp, for example 15 + 50 = 65 with
				// fighter 2's shoot_hp.
				if (this.gameObject.name == "shoot 2(Clone)")
				{
					game_class.monster_hp -= 50;
				}
				// game_monster only removes the monster when monster_hp is exactly 0, so a
				// negative value is pulled back to 0 here.
				if (game_class.monster_hp < 0)
				{
					game_class.monster_hp = 0;
				}
			}
			UnityEngine.Object.Destroy(this.gameObject);
		}
		if (coll.gameObject.name == "monster 2(Clone)")
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		// A "shoot 1" bullet ends on any collision, not only with monsters.
		if (this.gameObject.name == "shoot 1(Clone)")
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public void FixedUpdate()
	{
		// Counts fixed steps from 0. At 200 the bullet is removed, which bounds the life of a shot
		// that hits nothing.
		if (kill_timer < 200)
		{
			kill_timer++;
		}
		else
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	public void Main()
	{
	}
}
