/*
 * Main menu buttons, told apart by GameObject name. Each fighter choice writes its settings into
 * game_class and loads level 1, where bullets use fighter_type to pick sprites. Higher-numbered
 * choices get more fighter_speed, cool_timer and shoot_hp. The monster_type set here is replaced
 * by the random pick in game_monster's Start. The other buttons open an external page or the
 * tutorial (level 3).
 */
using System;
using UnityEngine;

[Serializable]
public class menu_button_fighter : MonoBehaviour
{
	public menu_button_fighter()
	{
	}

	public void Start()
	{
	}

	public void FixedUpdate()
	{
		// game_class.BackButton is polled on every fixed step.
		game_class.BackButton();
	}

	public void OnMouseDown()
	{
		if (this.gameObject.name == "menu_choice_fighter1")
		{
			game_class.fighter_type = 1;
			game_class.game_mode = 1;
			game_class.monster_type = 1;
			game_class.fighter_speed = 0.4f;
			game_class.cool_timer = 20;
			game_class.shoot_hp = 10;
			Application.LoadLevel(1);
		}
		if (this.gameObject.name == "menu_choice_fighter2")
		{
			game_class.fighter_type = 2;
			game_class.game_mode = 1;
			game_class.monster_type = 2;
			game_class.fighter_speed = 0.5f;
			game_class.cool_timer = 40;
			game_class.shoot_hp = 15;
			Application.LoadLevel(1);
		}
		if (this.gameObject.name == "menu_choice_fighter3")
		{
			game_class.fighter_type = 3;
			game_class.game_mode = 1;
			game_class.monster_type = 3;
			game_class.fighter_speed = 0.7f;
			game_class.cool_timer = 50;
			game_class.shoot_hp = 20;
			Application.LoadLevel(1);
		}
		if (this.gameObject.name == "obrefen")
		{
			Application.OpenURL("http://studio.example/");
		}
		if (this.gameObject.name == "button_tutorial")
		{
			Application.LoadLevel(3);
		}
	}

	public void Main()
	{
	}
}
