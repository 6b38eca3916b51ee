using UnityEngine;

// Place the GuiTexture at the top of the screen, full width,
// with its height scaled to the screen

public class ResizeInstr : MonoBehaviour {
	
	private float newH;
	
	void Awake () {
		Rect currPos = guiTexture.pixelInset;
		// Width is ignored here; the height is scaled from a 320-pixel reference, e.g. 40 becomes
		// 80 on a 640-high screen.
		newH = currPos.height * Screen.height / (float)320;
		guiTexture.pixelInset = new Rect(0, Screen.height-newH, Screen.width, newH);
	}
	
	public void restart () {
		// Reapplies the height computed in Awake, so repeated calls never rescale it again.
		guiTexture.pixelInset = new Rect(0, Screen.height-newH, Screen.width, newH);
	}
}
