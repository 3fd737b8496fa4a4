/*
 * On click, if a fighter type is set, raises game_class.shoot_hyper and spawns item1 at the active
 * fighter, chosen by game_class.fighter_land.
 */
using UnityEngine;

public class game_button_hyper : MonoBehaviour {
  public  GameObject item1;
    // Use this for initialization
    void Start () {
    
    }
    
    void OnMouseDown () {
	    if (game_class.fighter_type != 0) {
	        game_class.shoot_hyper = true;
	        Transform from = GameObject.Find(game_class.fighter_land ? "fighter_l" : "fighter").transform;
	        Instantiate(item1, new Vector3(from.position.x, from.position.y, 0), Quaternion.identity);
	    }
	}
}
