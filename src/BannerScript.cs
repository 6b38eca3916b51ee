/*
 * A tappable banner that scales its GUI texture to the screen and opens a fixed web page in the
 * browser on touch or click. It can also fetch its picture over the network: downloadImage must
 * run as a coroutine, and hasTexture reports whether its last download succeeded.
 */
using UnityEngine;
using System.Collections;

public class BannerScript : touchControl {
	
	string linkToPic;
	string linkToOpen;
	Texture2D BannerPic;
	bool textureReached;
	
	void Awake () {
		linkToPic = "http://adserver.adtech.de/adserv/3.0/NETWORK_ID/PLACEMENT_ID/0/0/ADTECH;key=key1+key2+key3+key4;grp=[group]";
		linkToOpen = "http://adserver.adtech.de/adlink/3.0/NETWORK_ID/PLACEMENT_ID/0/0/ADTECH;key=key1+key2+key3+key4;grp=[group]";
		Rect currPos = guiTexture.pixelInset;
		// Scales the inset from a 480x320 layout and pins it at the origin, so 120x40 on a 960x640
		// screen becomes 240x80.
		guiTexture.pixelInset = new Rect(0, 0, currPos.width*Screen.width/(float)480, currPos.height*Screen.height/(float)320);
	}
	
	void Update () {
		if (OnTouchDown(gameObject.guiTexture)) {
			openLinkInBrowser();
			tState = touchControl.touchStates.up;
		}
	}
	
	void OnMouseDown () {
		openLinkInBrowser();
	}
	
	void openLinkInBrowser () {
		Application.OpenURL("http://www.sponsor-channel.example/");
	}
	
	public void setLinkToOpen (string s) {
		linkToOpen = s;	
	}
	
	public void setLinkToPic (string s) {
		linkToPic = s;	
	}
	
	public void setBannerPic (Texture2D img) {
		gameObject.guiTexture.texture = img;	
	}
	
	public IEnumerator downloadImage() {
		WWW www = new WWW(linkToPic);
		yield return www;
		if (www.error==null) {
			setBannerPic(www.texture);
			textureReached = true;
		} else {
			textureReached = false;
		}
	}
	
	public bool hasTexture () {
		return textureReached;
	}
}
