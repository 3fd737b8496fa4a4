/*
 * Works as the fire button. A click spawns item1 from the flying fighter or item2 from the landed
 * one and costs 5 hp. It also starts a cooldown copied from game_class.cool_timer, which
 * FixedUpdate counts down each physics step. Releasing the button clears game_class.shoot_click.
 */
using UnityEngine;

public class game_button_shoot : MonoBehaviour {
   public GameObject item1;
    public GameObject item2;
    public int cool_timer;
    // Use this for initialization
    void Start () {
    
    }
    
    void OnMouseOver () {
    
    }
    
    void OnMouseDown () {
        Debug.Log(cool_timer+"");
   	// Firing needs a fighter type, an expired cooldown and more than 30 hp. For example, at 31 hp
   	// one shot leaves 26 and blocks further shots.
   	if ((game_class.fighter_type != 0)&&(cool_timer <= 0)&&(game_class.user_hp > 30)) {
	    game_class.shoot_click = true;
	    
	    if (game_class.user_hp > 30) {
	    
	    
        if (!game_class.fighter_land) {
            Instantiate(item1, new Vector3((GameObject.Find("fighter").GetComponent(typeof(Transform)) as Transform).transform.position.x, (GameObject.Find("fighter").GetComponent(typeof(Transform)) as Transform).transform.position.y, 0), Quaternion.identity); 
        } else {
            Instantiate(item2, new Vector3((GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.position.x, (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.position.y, 0), Quaternion.identity); 
        }	   
        
	    game_class.user_hp -= 5;
	    if (game_class.user_hp < 0) { game_class.user_hp = 0; }
	    
	    // Resets the per-button cooldown, measured in physics steps.
	    cool_timer = game_class.cool_timer;
	    
	    }
		 }
	}
	
	void OnMouseUp () {
    game_class.shoot_click = false;
	}
	
	
	void FixedUpdate () {
     // Has no floor, so the value keeps falling while idle; the <= 0 check still passes.
     cool_timer--;

	}
}
