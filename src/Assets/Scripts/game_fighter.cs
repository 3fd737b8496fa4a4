/*
 * Runs the player's craft once per physics step. It spawns the level's barriers, bombs and
 * monsters, and moves the craft toward a held touch point or lets it coast after release. It also
 * runs timed rules for health drain, monster rounds and bomb refills. All shared state lives in
 * static fields of game_class, which these methods read and write directly. Start must run first,
 * since it caches the screen size and builds the layout that FixedUpdate later refills;
 * OnMouseDown and OnMouseUp only set click flags.
 */
using UnityEngine;

[System.Serializable]
public class game_fighter : MonoBehaviour {

	/// <summary>
	/// Start overwrites these with the screen size; every touch offset below is measured from half
	/// of them, halved with integer division.
	/// </summary>
	public int screen_resolution_x = Screen.width;
	public int screen_resolution_y = Screen.height;
	public int temp_timer;
	public GameObject barrier;
	public GameObject barrier2;
	public float fighter_velocity;
	public float temp_angle;
	public int temp_click_timer;
	public bool temp_click_bool;
	public GameObject item_trace;
	public GameObject bomb_barrier;
	public GameObject trap;
	public GameObject monster;
	public GameObject monster2;
	public int vehicle_gen_timer;

	/// <summary>
	/// Counts down one per FixedUpdate; at zero the health drain check runs and the counter
	/// restarts at 500.
	/// </summary>
	public int distance_timer = 500;
	/// <summary>
	/// Last count drawn by check_t_monster, so the digit sprites are rebuilt only when
	/// game_class.total_monster changes.
	/// </summary>
	public int shown_monster = -1;

	// Use this for initialization
	void Start () {
		Debug.Log (this.gameObject.name);
		game_class.ResetVar ();
		screen_resolution_x = Screen.width;
		screen_resolution_y = Screen.height;
		gen_barrier ();
		// Picks the craft texture by fighter_type, so type 2 loads fighter_2; the 300 by 300 rect
		// assumes that texture size, with a centred pivot.
		GameObject.Find("fighter").GetComponent<SpriteRenderer>().sprite = 
			Sprite.Create((Texture2D) Resources.Load("fighter_" + game_class.fighter_type), 
			              new Rect(0, 0, 300, 300), new Vector2(0.5f, 0.5f));
		fighter_velocity = 0;
		temp_click_timer = 0;
		temp_click_bool = false;
	}

	/// <summary>
	/// Builds the layout only in game_mode 1; other modes spawn nothing. Each type 1 barrier slot
	/// gets a coin flip, every bomb is placed, and monsters use the monster prefab for a single
	/// spawn point but monster2 at each point when there are several. Slots of other types are
	/// neither spawned nor marked unavailable.
	/// </summary>
	public void gen_barrier(){

		int i = 0;

		if(game_class.game_mode == 1)
		{
			
			for(i=0; i<game_class.barrier_x_01.Length; i++)
			{
				if(game_class.barrier_type_01[i] == 1){
				// Integer Random.Range excludes its upper bound, so this yields 1 or 2 and about
				// half the type 1 slots get a barrier.
				if(Random.Range(1,3)!=1){
				Instantiate (barrier, new Vector3 (game_class.barrier_x_01[i], game_class.barrier_y_01[i], 0), Quaternion.identity);
				}
				else{
					// Marks the slot empty so a later monster round in FixedUpdate can refill it.
					game_class.barrier_avail[i] = false;
				}
				}
			}

			for(i=0; i<game_class.bomb_x_01.Length; i++)
			{
					Instantiate (bomb_barrier, new Vector3 (game_class.bomb_x_01[i], game_class.bomb_y_01[i], 0), Quaternion.identity);
			}

			if (game_class.monster_x_01.Length == 1) {
				Instantiate (monster, new Vector3 (game_class.monster_x_01[0], game_class.monster_y_01[0], 2), Quaternion.identity);
			} else {
				for(i=0; i<game_class.monster_x_01.Length; i++)
				{
					Instantiate (monster2, new Vector3 (game_class.monster_x_01[i], game_class.monster_y_01[i], 2), Quaternion.identity);
				}
			}
		}
	}

	/// <summary>
	/// Only arms the press; FixedUpdate decides when it counts as a held click.
	/// </summary>
	void OnMouseDown(){
		temp_click_bool = true;
	}

	/// <summary>
	/// For a count of 27 the tens sprite loads char_2 and the units sprite char_7.
	/// </summary>
	void check_t_monster(){
		if (shown_monster == game_class.total_monster) return;
		shown_monster = game_class.total_monster;
		GameObject.Find ("char_ten").GetComponent<SpriteRenderer> ().sprite =
			Sprite.Create ((Texture2D)Resources.Load ("char_" + Mathf.Floor (game_class.total_monster / 10)),
		              new Rect (0, 0, 70, 97), new Vector2 (0.5f, 0.5f));
		GameObject.Find ("char_digit").GetComponent<SpriteRenderer> ().sprite =
			Sprite.Create ((Texture2D)Resources.Load ("char_" + game_class.total_monster % 10),
		              new Rect (0, 0, 70, 97), new Vector2 (0.5f, 0.5f));
	}

	/// <summary>
	/// When game_class.bomb_num reaches 0, a 50-tick countdown starts. When it ends, one bomb is
	/// placed and the count goes back to 1. A running countdown is nonzero, so it is not restarted
	/// each tick.
	/// </summary>
	void check_vehicle(){
		if (game_class.bomb_num == 0 && vehicle_gen_timer == 0) {
			vehicle_gen_timer = 50;
		}

		if (vehicle_gen_timer > 0) {
			vehicle_gen_timer = vehicle_gen_timer - 1;
			if(vehicle_gen_timer==0){
				// Picks a position from 0 to 3, so the bomb arrays need at least four entries.
				int answer = Random.Range(0,4);
				Instantiate (bomb_barrier, new Vector3 (game_class.bomb_x_01[answer], game_class.bomb_y_01[answer], 0), Quaternion.identity);
				game_class.bomb_num = game_class.bomb_num + 1;
			}
		}
	}

	// Update is called once per frame
	void FixedUpdate () {
		game_class.BackButton ();
		check_t_monster ();
		check_vehicle ();

		// Every 500 ticks, 15 health is taken while health is above 30. From 40 it drops to 25,
		// which triggers the type 0 switch below; at 30 or less the drain stops.
		distance_timer = distance_timer - 1;

		if (distance_timer <= 0) {
			Debug.Log("distance_timer");
			if(game_class.user_hp > 30)
			{
				Debug.Log("distance_timer" + game_class.user_hp);
				game_class.user_hp = game_class.user_hp - 15;
			}
			distance_timer = 500;
		}

		// At 30 health or less, any other craft type becomes type 0 and its sprite becomes
		// fighter_0. The object fighter_l is shrunk to zero on x and y and gets an empty sprite.
		// Clearing fighter_land stops the follow code at the end. The type check makes this run
		// once.
		if (game_class.user_hp <= 30 && game_class.fighter_type != 0) {
			game_class.fighter_type = 0;
			GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.localScale = new Vector3 (0, 0,
		                      GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.localScale.z); //hold
			GameObject.Find ("fighter").GetComponent<SpriteRenderer> ().sprite =
			Sprite.Create ((Texture2D)Resources.Load ("fighter_0"),
			               new Rect (0, 0, 300, 300), new Vector2 (0.5f, 0.5f));
			GameObject.Find ("fighter_l").GetComponent<SpriteRenderer> ().sprite =
			Sprite.Create ((Texture2D)Resources.Load ("none"),
			               new Rect (0, 0, 0, 0), new Vector2 (0, 0));
			game_class.fighter_land = false;
		}
		// On the tick monster_timer reaches 0, a new round starts. The timer is re-armed at 200
		// only while gen_monster_no stays above 0, so rounds stop once that count runs out.
		if (game_class.monster_timer > 0) {
			game_class.monster_timer = game_class.monster_timer - 1;
			if(game_class.monster_timer == 0)
			{
				game_class.monster_hp = 100;
				if(game_class.game_mode == 1)
				{
					int answer = Random.Range(0,4);
					Instantiate (monster, new Vector3 (game_class.monster_x_02[answer], game_class.monster_y_02[answer], 2), Quaternion.identity);
				}
				int i=0;
				// Makes three tries at slots 0 to 41. A try on a slot already in use does nothing,
				// so zero to three barriers come back. The barrier arrays need at least 42
				// entries.
				for(i=0; i<=2; i++)
				{
					int j = Random.Range(0,42);
					if(!game_class.barrier_avail[j])
					{
						game_class.barrier_avail[j] = true;
						Instantiate (barrier, new Vector3 (game_class.barrier_x_01[j], game_class.barrier_y_01[j], 0), Quaternion.identity);
					}
				}
				game_class.gen_monster_no = game_class.gen_monster_no - 1;
				if(game_class.gen_monster_no>0)
					game_class.monster_timer = 200;
				if(game_class.game_mode == 1)
				{
					// In mode 1, each round heals 30, capped at 100, so 85 becomes 100, but a type
					// 0 craft is set to exactly 30. Monster speed rises by 0.1 while below 2, and
					// monster_max_shoot_timer rises by 7 while below 160.
					game_class.user_hp = game_class.user_hp + 30;
					if(game_class.fighter_type==0)
						game_class.user_hp = 30;
					if(game_class.user_hp>100)
						game_class.user_hp = 100;
					if(game_class.monster_speed<2)
						game_class.monster_speed = game_class.monster_speed + 0.1f;
					if(game_class.monster_max_shoot_timer<160)
						game_class.monster_max_shoot_timer = game_class.monster_max_shoot_timer + 7;
				}
			}
		}
		// A press counts only after eight ticks: the counter climbs from 0 to 8, and user_click is
		// set on the ninth tick.
		if (temp_click_bool) {
			if (temp_click_timer < 8) {
				temp_click_timer = temp_click_timer + 1;
			} else {
				game_class.user_click = true;
			}
		}

		// Steering happens only on the object named touchpad, while a held click is active and
		// shoot_click is false. The touch offset from screen centre is divided by the screen width
		// or height, so each axis runs from about -0.5 to 0.5.
		if (this.gameObject.name == "touchpad" && game_class.user_click && !game_class.shoot_click) {
			game_class.fighter_x = Input.mousePosition.x - screen_resolution_x / 2;
			game_class.fighter_y = Input.mousePosition.y - screen_resolution_y / 2;
			temp_timer = 0;
			// On an 800 pixel wide screen, a touch at x 600 scales to 0.25, so the craft moves
			// 0.25 times fighter_speed to the right this tick.
			this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x + game_class.fighter_speed * (Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x, 
		                                                        this.gameObject.GetComponent<Transform> ().transform.position.y,
		                                                        this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
		                                                        this.gameObject.GetComponent<Transform> ().transform.position.y + game_class.fighter_speed * (Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y,
		                                                        this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
		
			// Drops a trace marker five times the scaled offset ahead of the craft.
			Instantiate (item_trace, new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x + 5 * (Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x, 
		                                      this.gameObject.GetComponent<Transform> ().transform.position.y + 5 * (Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y, 0), Quaternion.identity);

			// Keeps the craft within -12 to 12 on both axes.
			if (this.gameObject.GetComponent<Transform> ().transform.position.x > 12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (12,
		                                                           this.gameObject.GetComponent<Transform> ().transform.position.y,
		                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}
			if (this.gameObject.GetComponent<Transform> ().transform.position.y > 12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
		                                                           12,
		                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}

			if (this.gameObject.GetComponent<Transform> ().transform.position.x < -12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (-12,
		                                                           this.gameObject.GetComponent<Transform> ().transform.position.y,
		                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}
			if (this.gameObject.GetComponent<Transform> ().transform.position.y < -12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
		                                                           -12,
		                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}

			temp_angle = 0;

			// The heading is the arctangent of scaled y over scaled x, with 180 added when the
			// touch is left of centre. A touch 0.25 up and 0.25 left gives -45 + 180 = 135.
			// Because the axes are scaled separately, on a non-square screen this differs from the
			// pixel angle.
			if (Input.mousePosition.y - screen_resolution_y / 2 >= 0) {
				if (Input.mousePosition.x - screen_resolution_x / 2 >= 0) {
					temp_angle = 180 / Mathf.PI * Mathf.Atan ((Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y / ((Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x));
				}
			}
			if (Input.mousePosition.y - screen_resolution_y / 2 < 0) {
				if (Input.mousePosition.x - screen_resolution_x / 2 >= 0) {
					temp_angle = 180 / Mathf.PI * Mathf.Atan ((Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y / ((Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x));
				}
			}
			if (Input.mousePosition.y - screen_resolution_y / 2 <= 0) {
				if (Input.mousePosition.x - screen_resolution_x / 2 < 0) {
					temp_angle = 180 + 180 / Mathf.PI * Mathf.Atan ((Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y / ((Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x));
				}
			}
			if (Input.mousePosition.y - screen_resolution_y / 2 > 0) {
				if (Input.mousePosition.x - screen_resolution_x / 2 < 0) {
					temp_angle = 180 + 180 / Mathf.PI * Mathf.Atan ((Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y / ((Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x));
				}
			}

			// The coasting speed is the length of 0.4 times the scaled offset, so a touch 0.25
			// right and 0.25 up gives about 0.141.
			fighter_velocity = Mathf.Sqrt (0.4f * (Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x * (0.4f * (Input.mousePosition.x - screen_resolution_x / 2) / screen_resolution_x) + 0.4f * (Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y * (0.4f * (Input.mousePosition.y - screen_resolution_y / 2) / screen_resolution_y)); //0.4f is just some random number

			game_class.fighter_angle = temp_angle;
			float temp;
			// A heading of 90 leaves the pivot unrotated; the coasting branch adds 90 back to
			// recover the direction.
			temp = temp_angle - 90;
			Quaternion myRotation = GameObject.Find ("fighter_pivot").GetComponent<Transform> ().transform.rotation;
			Vector3 myRotationVector = myRotation.eulerAngles;
			myRotationVector.z = temp;
			myRotation.eulerAngles = myRotationVector;
			GameObject.Find ("fighter_pivot").GetComponent<Transform> ().transform.rotation = myRotation;
		} else {
			// After release, the craft keeps moving at fighter_velocity along the pivot's z
			// rotation plus 90 degrees.
			this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x + fighter_velocity * Mathf.Cos (Mathf.PI / 180 * (90 + GameObject.Find ("fighter_pivot").GetComponent<Transform> ().transform.rotation.eulerAngles.z)),
                                                                       this.gameObject.GetComponent<Transform> ().transform.position.y,
                                                                       this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
                                                                       this.gameObject.GetComponent<Transform> ().transform.position.y + fighter_velocity * Mathf.Sin (Mathf.PI / 180 * (90 + GameObject.Find ("fighter_pivot").GetComponent<Transform> ().transform.rotation.eulerAngles.z)),
                                                                       this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			// Each tick the speed is divided by 1.01, then snapped to 0 under 0.005; from 0.141
			// this takes about 336 ticks.
			if (fighter_velocity >= 0.005f) { //hold: not dividing correctly when it gets so small (you cannot stop exactly, there are remainders
                fighter_velocity = fighter_velocity / 1.01f;
			}
			if (fighter_velocity < 0.005f) { //hold
				fighter_velocity = 0;
			}

			if (this.gameObject.GetComponent<Transform> ().transform.position.x > 12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (12,
                                                                           this.gameObject.GetComponent<Transform> ().transform.position.y,
                                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}
			if (this.gameObject.GetComponent<Transform> ().transform.position.y > 12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
                                                                           12,
                                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}
			
			if (this.gameObject.GetComponent<Transform> ().transform.position.x < -12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (-12,
                                                                           this.gameObject.GetComponent<Transform> ().transform.position.y,
                                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}
			if (this.gameObject.GetComponent<Transform> ().transform.position.y < -12) {
				this.gameObject.GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
                                                                           -12,
                                                                           this.gameObject.GetComponent<Transform> ().transform.position.z); //hold
			}
			if (temp_timer == 50) {
				temp_timer = 0;
			}
		}

		// fighter_l chases the craft on each axis. Within fighter_speed it snaps onto the craft;
		// otherwise it closes fighter_speed times the gap, so with speed 0.5 and a gap of 4 it
		// moves 2.
		if (game_class.fighter_land) {
			if(Mathf.Abs(this.gameObject.GetComponent<Transform> ().transform.position.x - GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.x) < game_class.fighter_speed)
			{
				GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position = new Vector3 (this.gameObject.GetComponent<Transform> ().transform.position.x, 
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.y,
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.z);
			}
			else{
				GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position = new Vector3 (GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.x + (this.gameObject.GetComponent<Transform> ().transform.position.x - GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.x) * game_class.fighter_speed, 
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.y,
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.z);
			}
			if(Mathf.Abs(this.gameObject.GetComponent<Transform> ().transform.position.y - GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.y) < game_class.fighter_speed)
			{
				GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position = new Vector3 (GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.x, 
		                             this.gameObject.GetComponent<Transform> ().transform.position.y,
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.z);
			}
			else{
				GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position = new Vector3 (GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.x,
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.y + (this.gameObject.GetComponent<Transform> ().transform.position.y - GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.y) * game_class.fighter_speed,
		                             GameObject.Find ("fighter_l").GetComponent<Transform> ().transform.position.z);
			}
		}
	}
	
	/// <summary>
	/// Ends steering and resets the hold counter, so the next press waits again; FixedUpdate then
	/// coasts on the last velocity.
	/// </summary>
	void OnMouseUp(){
		game_class.user_click = false;
		temp_click_timer = 0;
		temp_click_bool = false;
	}
}
