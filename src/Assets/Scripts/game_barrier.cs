/*
 * Keeps a destructible barrier's sprite in step with the current background set and its health.
 * Each frame, update_barrier compares game_class.game_bg with store_bg. Only when they differ does
 * it reload barrier_N, or the damaged barrier_Nb if barrier_hp is below 50. A monster shot costs
 * 30 hp and switches to the damaged sprite. Once hp drops below zero, the barrier is destroyed,
 * and its slot in game_class.barrier_avail is cleared by matching its position against the shared
 * barrier coordinate arrays.
 */
using UnityEngine;

public class game_barrier : MonoBehaviour {
    /// <summary>
    /// Each hit subtracts 30, so hp goes 50 → 20 → -10 and the barrier is destroyed on the second
    /// hit.
    /// </summary>
    public int barrier_hp = 50;
    /// <summary>
    /// Holds the background set the current sprite was drawn for. It starts at 1, so Start redraws
    /// only when game_bg is not 1.
    /// </summary>
    public int store_bg = 1;

    // Use this for initialization
    void Start () {
    	update_barrier();
	}
	
	public void  update_barrier () {
		// Skips all work unless the background changed since the last redraw, so textures are not
		// recreated every frame.
		if (store_bg != game_class.game_bg) { 
		store_bg = game_class.game_bg;
		if (barrier_hp < 50) {
		if (store_bg == 1)
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_1b")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		if (store_bg == 2)
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_2b")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		if (store_bg == 3) 
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_3b")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		}
		if (barrier_hp >= 50) { 
		if (store_bg == 1)
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_1")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		if (store_bg == 2) 
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_2")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		if (store_bg == 3) 
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_3")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));		
		}
		}
	}
	
	
	// Update is called once per frame
	void Update () {
        update_barrier();
	}
	
	void  OnCollisionEnter2D ( Collision2D coll   ){
		// Only spawned monster projectiles, matched by their clone name, do damage.
		if (coll.gameObject.name == "monster_shoot(Clone)") { 
		 barrier_hp = barrier_hp - 30;
		 
		// The damaged sprite is shown after any hit, whatever hp remains.
		if (store_bg == 1)
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_1b")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		if (store_bg == 2)
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_2b")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		if (store_bg == 3) 
		 ((this.gameObject.GetComponent(typeof(SpriteRenderer))) as SpriteRenderer).sprite = Sprite.Create((Resources.Load("barrier_3b")) as Texture2D, new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));		
		 
		 if (barrier_hp < 0) {
			// Unity destroys the object only after the current update loop, so the position read
			// below is still valid.
			Destroy(this.gameObject);
			for (int a = 0; a < game_class.barrier_x_01.Length; a++) {
			 // A slot matches when both coordinates lie within 0.2 units of its stored x and y,
			 // bounds inclusive. Every matching slot is marked unavailable.
			 if (!(this.gameObject.transform.position.x < (game_class.barrier_x_01[a]-0.2f))) { if (!(this.gameObject.transform.position.x > (game_class.barrier_x_01[a]+0.2f))) { if (!(this.gameObject.transform.position.y < (game_class.barrier_y_01[a]-0.2f))) { if (!(this.gameObject.transform.position.y > (game_class.barrier_y_01[a]+0.2f))) {
			 game_class.barrier_avail[a] = false;
			 }}}}
			} 
		 }
            
		}
	}
}
