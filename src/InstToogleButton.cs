/*
 * On touch or mouse down, switches the tInst texture between the on and off textures and flips
 * GameControl.Instructions to match; restart moves the button back to where Start placed it.
 */
using UnityEngine;

public class InstToogleButton : touchControl {
	
	public Texture2D on;
	public Texture2D off;
	
	GameObject txInst;
	
	Rect restPos;
	// Use this for initialization
	void  Start()
	{	
		txInst = GameObject.FindWithTag("tInst");
		Rect size = guiTexture.pixelInset;
		// Takes its y from the tInst texture's inset so the toggle lines up with it, scales its
		// size from 480x320, and keeps the result in restPos for restart.
		guiTexture.pixelInset = new Rect(0,txInst.guiTexture.pixelInset.y,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
		
		//Set restaring position
		restPos = guiTexture.pixelInset;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(OnTouchDown(gameObject.guiTexture))
		{
			changeInstructionsTexture();
			tState = touchStates.up;
		}
		
	}
	
	void OnMouseDown()
	{
		changeInstructionsTexture();
	}
	
	void changeInstructionsTexture()
	{
		
		if(GameControl.Instructions == false)
		{
			txInst.guiTexture.texture = on;
			GameControl.Instructions = true;
		}
		else
		{
			txInst.guiTexture.texture = off;
			GameControl.Instructions = false;
		}
	}
	
	public void restart(){
		guiTexture.pixelInset = restPos;
	}
}
