using UnityEngine;

public class game_button_hyper : MonoBehaviour {
  public  GameObject item1;
    // Use this for initialization
    void Start () {
    
    }
    
    void OnMouseDown () {
	}
}
