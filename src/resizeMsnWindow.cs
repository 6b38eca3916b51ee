/*
 * Scales the chat window texture by screen width over 480 and height over 320, anchoring it at the
 * origin.
 */
using UnityEngine;

// Resize Msn Chat Window

public class resizeMsnWindow : MonoBehaviour {
	
	void Awake () {
		Rect currPos = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0, 0, currPos.width*Screen.width/(float)480, currPos.height*Screen.height/(float)320);
	}
}
