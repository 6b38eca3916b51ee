/*
 * Scales this GUITexture's inset from a 480x320 reference layout to the screen at Awake.
 */
using UnityEngine;

public class PlaceBallResize : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		Rect size = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0,0,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
	}
}
