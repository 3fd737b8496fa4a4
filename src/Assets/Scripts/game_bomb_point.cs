/*
 * Acts as a pickup that chooses a random type 1–3 on spawn and shows the hyper_N texture. If a
 * monster touches it, the pickup is removed and game_class.bomb_num drops by one. If either
 * fighter touches it, the fighter switches to that type. Type 2 shows the landed fighter_l at 0.3
 * scale and blanks fighter. Other types hide fighter_l by scaling it to zero and show fighter. In
 * both cases the player gains 70 hp capped at 100, game_class.fighter_ch runs, bomb_num drops and
 * the pickup is destroyed.
 */
using UnityEngine;

public class game_bomb_point : MonoBehaviour {
    public int bomb_type = 1;
    // Use this for initialization
    void Start () {
	    // Integer Random.Range excludes the upper bound, so bomb_type is 1, 2 or 3.
	    bomb_type = Random.Range(1,4);
		((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("hyper_"+bomb_type)) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));

	}
	
	void OnCollisionEnter2D ( Collision2D coll   ){
		if (coll.gameObject.name == "monster(Clone)") {
		    if (game_class.monster_hp < 0) { game_class.monster_hp = 0; }
			// Both removal paths decrement game_class.bomb_num exactly once before destroying the
			// pickup.
			game_class.bomb_num= game_class.bomb_num-1;
			 Destroy(this.gameObject);
        }	
		if ((coll.gameObject.name == "fighter")||(coll.gameObject.name == "fighter_l")){
			 Debug.Log(coll.gameObject.name+" "+bomb_type); 
             game_class.fighter_type = bomb_type;
             Vector3 scale;
             // Type 2 uses the landed fighter; types 1 and 3 use the flying one.
             if (bomb_type != 2) {
                 scale = (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale;
                 // Scaling fighter_l to zero hides it while keeping it active, so GameObject.Find
                 // can still locate it by name.
                 scale.x = 0;
                 (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale = scale;
                 scale = (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale;
                 scale.y = 0;
                 (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale = scale;
                 ((GameObject.Find("fighter").GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("fighter_"+bomb_type)) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
                 ((GameObject.Find("fighter_l").GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("none")) as Texture2D, new Rect(0, 0, 0, 0), new Vector2(0, 0));
                game_class.fighter_land = false;
			    game_class.user_hp += 70;
                // Example: user_hp 50 plus 70 gives 120, which is capped to 100.
                if (game_class.user_hp >= 100) { game_class.user_hp = 100; }
                } else {
                 scale = (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale;
                 scale.x = 0.3f;
                 (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale = scale;
                 scale = (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale;
                 scale.y = 0.3f;
                 (GameObject.Find("fighter_l").GetComponent(typeof(Transform)) as Transform).transform.localScale = scale;
                 ((GameObject.Find("fighter_l").GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("fighter_"+bomb_type)) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
                 ((GameObject.Find("fighter").GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("none")) as Texture2D, new Rect(0, 0, 0, 0), new Vector2(0, 0));
                game_class.fighter_land = true;
			    game_class.user_hp += 70;
                if (game_class.user_hp >= 100) { game_class.user_hp = 100; }
                }
                // Runs after fighter_type, fighter_land and user_hp are set, so it sees the new
                // state.
                game_class.fighter_ch();
                game_class.bomb_num= game_class.bomb_num-1;
			    Destroy(this.gameObject);
        }			
	}
}
