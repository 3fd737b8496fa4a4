/*
 * Enemy bullet: when spawned, it takes the sprite for the current game_class.monster_type and aims
 * once at "fighter" with the same heading formula as game_monster. It flies straight at
 * monster_shoot_speed until something removes it or about 200 fixed steps pass. On hitting the
 * fighter it subtracts 30 + total_monster from game_class.user_hp and loads level 2 if that falls
 * below zero. A plain "shoot" from the player needs two hits to cancel it, while the other listed
 * colliders end it at once.
 */
using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class game_monster_shoot : MonoBehaviour
{
	public float speed_x;

	public float speed_y;

	public int screen_resolution_x;

	public int screen_resolution_y;

	public float monster_pos_x;

	public float monster_pos_y;

	public float fighter_pos_x;

	public float fighter_pos_y;

	public float monster_angle;

	public int kill_timer;

	public int monster_shoot_hp;

	public game_monster_shoot()
	{
		speed_x = 1.0f;
		speed_y = 1.0f;
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
		monster_shoot_hp = 10;
	}

	public void Start()
	{
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
		((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).sprite = Sprite.Create((Texture2D)Resources.Load(RuntimeServices.op_Addition("monster_shoot_", game_class.monster_type)), new Rect(0, 0, 100, 100), new Vector2(0.5f, 0.5f));
		// Must run before the rotation and velocity below, which read monster_angle.
		shoot_angle();
		Quaternion rotation = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.rotation;
		Vector3 vector = rotation.eulerAngles;
		vector.z = monster_angle;
		rotation.eulerAngles = vector;
		((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.rotation = rotation;
		// As in game_monster, the travel direction is monster_angle minus 90.
		float angle = (float)(Mathf.Deg2Rad * (monster_angle - 90.0));
		((Rigidbody2D)this.gameObject.GetComponent(typeof(Rigidbody2D))).velocity = new Vector2(game_class.monster_shoot_speed * Mathf.Cos(angle), game_class.monster_shoot_speed * Mathf.Sin(angle));
	}

	public void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.name == "fighter" || coll.gameObject.name == "fighter_l" || coll.gameObject.name == "barrier(Clone)" || coll.gameObject.name == "barrier 2(Clone)" || coll.gameObject.name == "shoot(Clone)" || coll.gameObject.name == "shoot 2(Clone)")
		{
			// Damage counts only on the fighter object that matches the fighter_land state.
			// Example: a total_monster of 5 removes 35 hp.
			if (coll.gameObject.name == "fighter" && !game_class.fighter_land)
			{
				game_class.user_hp = (int)(game_class.user_hp - Mathf.Ceil(30 + game_class.total_monster));
				if (game_class.user_hp < 0)
				{
					game_class.user_hp = 0;
					Application.LoadLevel(2);
				}
			}
			if (coll.gameObject.name == "fighter_l" && game_class.fighter_land)
			{
				game_class.user_hp = (int)(game_class.user_hp - Mathf.Ceil(30 + game_class.total_monster));
				if (game_class.user_hp < 0)
				{
					game_class.user_hp = 0;
					Application.LoadLevel(2);
				}
			}
			// monster_shoot_hp starts at 10, so the first "shoot" hit drops it to 0 and returns
			// without removing this bullet; a second hit reaches Destroy. "shoot 2" hits skip this
			// branch and end the bullet at once.
			if (coll.gameObject.name == "shoot(Clone)" && monster_shoot_hp > 0)
			{
				monster_shoot_hp -= 10;
				return;
			}
			// Colliders whose names are not in the list above leave the bullet alive.
			UnityEngine.Object.Destroy(this.gameObject);
		}
	}

	/// <summary>
	/// Aims only at "fighter", whatever fighter_land says. Within 2 units on both axes
	/// monster_angle keeps its value, which is 0 for a fresh bullet, so the bullet travels along
	/// -y.
	/// </summary>
	public void shoot_angle()
	{
		monster_pos_x = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.x;
		monster_pos_y = ((Transform)this.gameObject.GetComponent(typeof(Transform))).transform.position.y;
		fighter_pos_x = ((Transform)GameObject.Find("fighter").GetComponent(typeof(Transform))).transform.position.x;
		fighter_pos_y = ((Transform)GameObject.Find("fighter").GetComponent(typeof(Transform))).transform.position.y;
		if (Mathf.Abs(fighter_pos_x - monster_pos_x) > 2 || Mathf.Abs(fighter_pos_y - monster_pos_y) > 2)
		{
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
			if (fighter_pos_x == 0 && fighter_pos_y == 0)
			{
				monster_angle = 0;
			}
		}
	}

	public void FixedUpdate()
	{
		// Lifetime limit of about 200 fixed steps for a bullet that hits nothing.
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
