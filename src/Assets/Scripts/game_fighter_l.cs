using UnityEngine;

[System.Serializable]
public class game_fighter_l : MonoBehaviour {

	public game_fighter_l()
	{}

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Type 2 flags on leaving a contact; all other types flag on entering one. Neither handler
	/// clears the flag.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		if(game_class.fighter_type!=2)
		game_class.fighter_coll = true;
	}
	void OnCollisionExit2D(Collision2D coll) {
		if (game_class.fighter_type == 2) 
		game_class.fighter_coll = true;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
	
	}
}
