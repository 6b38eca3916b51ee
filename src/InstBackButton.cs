/*
 * Handles the back button on the instructions screen. While touched or clicked it dims. On release
 * it slides the main menu in and the instructions out, resets the instruction controls and scroll
 * bar, and shows the main menu buttons.
 */
using UnityEngine;

public class InstBackButton : touchControl {
	
	void Awake () {
		// Scales the inset from a 480x320 reference layout to the current screen and moves it to
		// the origin; e.g. a 60-wide inset on a 960-wide screen becomes 120.
		Rect size = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(0,0,
											size.width * Screen.width/480.0f,
											size.height * Screen.height/320.0f);
	}
	
	// Update is called once per frame
	void Update () {
		if(OnTouchDown(gameObject.guiTexture))
		{
			changeToOverColor();
		}
		else if(OnTouchUp())
		{
			changeToNormalColor();
			backToMainMenu();
		}
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		backToMainMenu();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void backToMainMenu()
	{
		//Change ScreenMainMenu
		GameObject instr = GameObject.FindWithTag("tMainMenu");
		Animation myAnim = instr.GetComponent("Animation") as Animation;
		myAnim.Play("moveToRightIn");
		//Make Screen Visible
		instr.SetActiveRecursively(true);
		
		//Change ScreenInstructions
		GameObject instr2 = GameObject.FindWithTag("tInst");
		myAnim = instr2.GetComponent("Animation") as Animation;
		myAnim.Play("moveToRightOut");
		//Recreate CheckButton
		instr2.GetComponent<ResizeInstr>().restart();
		
		//Reset instrucoes
		guiTexture.pixelInset = new Rect(0,0,guiTexture.pixelInset.width,guiTexture.pixelInset.height);
		
		// The toggle and the scroll bar are found by name as siblings of this button, so those
		// child names must match the scene.
		Transform parent = transform.parent;
		//ResetCheckInstrButton
		parent.FindChild("Inst-Toggle").gameObject.GetComponent<InstToogleButton>().restart();
		//Reset barra scroll
		Rect aux = parent.FindChild("barra_scroll").GetComponent<GUITexture>().pixelInset;
		parent.FindChild("barra_scroll").GetComponent<GUITexture>().pixelInset = 
		new Rect(0,0,aux.width,aux.height);
		parent.FindChild("barra_scroll").GetComponent<GUITexture>().color = new Color(0.5f,0.5f,0.5f,0f);
		
		//Reativar Mainscreen
		parent.gameObject.SetActiveRecursively(false);
		// Deactivating the parent recursively and then reactivating only the parent hides this
		// button and its siblings while keeping their container active.
		parent.gameObject.active = true;
			
		//Reativar MainScreen Game buttons
		GameObject mainButtons = GameObject.FindWithTag("tMainMenuButtons");
		mainButtons.SetActiveRecursively(true);
		
	}
}
