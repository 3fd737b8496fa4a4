/*
 * Tutorial back button: a click returns to level 0, and game_class.BackButton is polled each
 * frame.
 */
using System;
using UnityEngine;

[Serializable]
public class tut_button_back : MonoBehaviour
{
	public tut_button_back()
	{
	}

	public void Start()
	{
	}

	public void Update()
	{
		game_class.BackButton();
	}

	public void OnMouseDown()
	{
		Application.LoadLevel(0);
	}

	public void Main()
	{
	}
}
