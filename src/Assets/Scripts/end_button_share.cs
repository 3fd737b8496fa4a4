/*
 * Builds a share message that includes the kill count. Depending on which button object was
 * clicked, it opens a Facebook feed dialog URL or a WhatsApp send URL through the platform's URL
 * handler.
 */
using UnityEngine;

public class end_button_share : MonoBehaviour {

    // Use this for initialization
    void Start () {
    
    }
    
    void OnMouseDown () {
        string share_txt = "I have killed "+game_class.total_monster+" monster(s) in Earth Defense Force";
        
	    // The same script sits on several buttons, and the object's name picks the share target.
	    if (this.gameObject.name == "button_fb") {
	    string _link = "https://play.google.com/store/apps/details?id=com.obrefen.fighter";
        string _picture = "http://media.example/albums/logo.png";
        string _name = "Earth Defense Force" ;
  	    string _caption = "Status: " ;

  	    string _redirect_uri = "https%3A%2F%2Fwww.facebook.com";

        // Assembles the feed dialog query from the fields above. Only the redirect value is given
        // already percent-encoded.
        string request = "https://www.facebook.com/dialog/feed?_path=feed"+"&app_id="+"YOUR_FACEBOOK_APP_ID"+"&link="+_link+"&picture="+_picture+"&name="+_name+"&caption="+_caption+"&description="+share_txt+"&redirect_uri="+_redirect_uri;

	    Application.OpenURL(request);
	    }
	    
// The WhatsApp scheme opens that app with the message and store link as prefilled text.
if (this.gameObject.name == "button_wtsapp") {
	    Application.OpenURL("whatsapp://send?text="+share_txt+"   https://play.google.com/store/apps/details?id=com.obrefen.fighter");
	    }
	}
}
