/*
 * Handles the group play button on the main menu. On release it slides the main menu out and hides
 * its direct children, then slides the group play screen in. It also hides this button's siblings
 * and shows the group play buttons.
 */
using UnityEngine;

public class mainMenuGroupPlayButton : touchControl {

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
			goToGroupPlayMenu();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		goToGroupPlayMenu();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	
	private void goToGroupPlayMenu()
	{
		//Deactive MainMenu
		GameObject mainMenu = GameObject.FindWithTag("tMainMenu");
		Animation myAnim = mainMenu.GetComponent("Animation") as Animation;
		myAnim.Play("moveToLeftOut");
		//Make Screen Invisible
		foreach(Transform ch1 in mainMenu.transform)
		{
			// Only direct children are deactivated; the tMainMenu object itself stays active while
			// its animation plays.
			ch1.gameObject.active = false;
		}
		
		
		//Activate GroupPlay
		GameObject groupPlay = GameObject.FindWithTag("tGroupPlay");
		myAnim = groupPlay.GetComponent("Animation") as Animation;
		myAnim.Play("moveToLeftIn");
		
		//Reactive mainScreen Inst Button
		Transform aux = transform.parent;
		// Hides this button and its siblings but keeps their parent active.
		aux.gameObject.SetActiveRecursively(false);
		aux.gameObject.active = true;
		//Reactive groupPlayButtons
		GameObject groupPlayButtons = GameObject.FindWithTag("tGroupPlayButtons");
		groupPlayButtons.SetActiveRecursively(true);
		
	}
	
	
}
