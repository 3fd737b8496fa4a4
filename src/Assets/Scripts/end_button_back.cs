/*
 * Shows the final kill count from game_class.total_monster as two digit sprites, loading char_N
 * textures for the tens and the units. It calls game_class.BackButton every frame and reloads the
 * first scene when clicked.
 */
using UnityEngine;

public class end_button_back : MonoBehaviour {

    // Use this for initialization
    void Start () {
	    ((GameObject.Find("char_ten").GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("char_"+Mathf.Floor(game_class.total_monster/10))) as Texture2D, new Rect(0, 0, 70, 97), new Vector2(0.5f, 0.5f));
		((GameObject.Find("char_digit").GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("char_"+(game_class.total_monster%10))) as Texture2D, new Rect(0, 0, 70, 97), new Vector2(0.5f, 0.5f));
	}
	
	// Update is called once per frame
	void Update () {
		game_class.BackButton();
	}

	/// <summary>
	/// Runs when this object's collider is clicked.
	/// </summary>
	void OnMouseDown() {
		// Scene index 0 is the first scene in the build list.
		Application.LoadLevel(0);
	}
}
