/*
 * Hit flash: for 10 fixed steps it sets the sprite color with alpha 255 - timer*20 (55 on the
 * first step, 235 on the last), then removes itself.
 */
using System;
using UnityEngine;

[Serializable]
public class game_spark : MonoBehaviour
{
	public int spark_timer;

	public game_spark()
	{
		spark_timer = 10;
	}

	public void Start()
	{
	}

	public void FixedUpdate()
	{
		if (spark_timer > 0)
		{
			((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).color = new Color(255, 255, 255, 255 - spark_timer * 20);
			spark_timer--;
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
