/*
 * Shades one health bar segment per object: grey when the shared player or monster health is below
 * that segment's threshold, white otherwise.
 */
using UnityEngine;

[System.Serializable]
public class game_hp : MonoBehaviour {
	public int hp_id;
	public game_hp()
	{}

	// Use this for initialization
	void Start () {
		int i;
		// Finds the segment number from x: -2.6 to -0.8 and 0.8 to 2.6 each map to 1 to 10; a miss
		// leaves 0.
		for(i=1; i<=10; i++)
		{
			if(Mathf.Abs(this.gameObject.GetComponent<Transform> ().transform.position.x - (-2.6f + 0.2f*(i-1)))<0.1f)
			{
				hp_id = i;
			}
			if(Mathf.Abs(this.gameObject.GetComponent<Transform> ().transform.position.x - (0.8f + 0.2f*(10-i)))<0.1f)
			{
				hp_id = 11-i;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (this.gameObject.name == "user_hp") {
			// Segment n stays white while health is at least 10n, so health 45 lights segments 1
			// to 4.
			if(game_class.user_hp<(hp_id)*10)
			   ((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.grey;
			else
				((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.white;
		}
		if (this.gameObject.name == "monster_hp") {
			if(game_class.monster_hp<(hp_id)*10)
				((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.grey;
			else
				((SpriteRenderer)this.gameObject.GetComponent(typeof(SpriteRenderer))).color = Color.white;
		}
	}
}
