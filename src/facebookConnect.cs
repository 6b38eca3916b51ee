/*
 * A button that scales itself to the screen, dims while pressed, and opens the Facebook login
 * dialog on touch or mouse release.
 */
using UnityEngine;

// Short-cut for Facebook Login

public class facebookConnect : touchControl {
	
	void Awake () {
		Rect currPos = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0, 0, currPos.width*Screen.width/(float)480, currPos.height*Screen.height/(float)320);
	}
	
	void Update () {
		if (OnTouchDown(gameObject.guiTexture)) {
			changeToOverColor();
		} else if (OnTouchUp()) {
			changeToNormalColor();
			goToShareOnFacebook();
		}
	}
	
	void OnMouseDown () {
		changeToOverColor();
	}
	
	void OnMouseUp () {
		changeToNormalColor();
		goToShareOnFacebook();
	}
	
	void changeToOverColor () {
		gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.2f);
	}
	
	void changeToNormalColor () {
		gameObject.guiTexture.color = new Color(0.5f, 0.5f, 0.5f, 0.0f);
	}
	
	void goToShareOnFacebook () {
		// Requests only the publish_stream permission.
		FacebookAndroid.showLoginDialog( new string[] {"publish_stream"} );
	}
	
}
