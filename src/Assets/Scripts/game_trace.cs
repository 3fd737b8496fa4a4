/*
 * Short-lived object that removes itself on the third fixed step: the timer counts 2, 1, 0, then
 * destroys.
 */
using System;
using UnityEngine;

[Serializable]
public class game_trace : MonoBehaviour
{
	public int destroy_timer;

	public game_trace()
	{
		destroy_timer = 2;
	}

	public void Start()
	{
	}

	public void FixedUpdate()
	{
		if (destroy_timer <= 0)
		{
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			destroy_timer--;
		}
	}

	public void Main()
	{
	}
}
