/*
 * Scales a level-number GUI texture from a 480x320 layout to the screen and moves its inset to the
 * origin.
 */
using UnityEngine;

// Resize level texts (numbers)

public class levelTextsResize : MonoBehaviour {
	
	void Awake () {
		Rect currPos = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0, 0, currPos.width*Screen.width/(float)480, currPos.height*Screen.height/(float)320);
	}
}
