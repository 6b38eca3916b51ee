/*
 * Handles the instructions button on the main menu. On release it slides the main menu out and
 * hides its direct children, then slides the instructions screen in. It also hides this button
 * group and shows the ButtonsInstructions group.
 */
using UnityEngine;

public class mainMenuInstButton : touchControl {
	// Use this for initialization
	
	void Awake () {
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
			goToInstructions();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		goToInstructions();
	}

	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void goToInstructions()
	{
		//Desactivate MainMenu
		Transform mainMenu = GameObject.FindWithTag("tMainMenu").transform;

		mainMenu.gameObject.GetComponent<Animation>().Play("moveToLeftOut");
		//Make Screen Invisible
		foreach(Transform ch1 in mainMenu)
		{
			ch1.gameObject.active = false;
		}
		
		//Activate Instructions
		GameObject instr = GameObject.FindWithTag("tInst");
		instr.GetComponent<Animation>().Play("moveToLeftIn");
		
		//Reativado scren instruction buttons
		Transform aux = transform.parent;
		// Deactivating the parent recursively and reactivating only the parent leaves its children
		// hidden.
		aux.gameObject.SetActiveRecursively(false);
		aux.gameObject.active = true;
		// ButtonsInstructions is looked up by name under the grandparent, so it must be a sibling
		// of this button's parent.
		aux.parent.FindChild("ButtonsInstructions").gameObject.SetActiveRecursively(true);
	}
	
	
	
}
