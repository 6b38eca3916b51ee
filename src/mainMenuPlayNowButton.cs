/*
 * Starts a one-player game from the main menu. On release it hides this button group, shows the
 * starting screen and deactivates every other screen under tScreens. It then sets one player in
 * GameControl and runs its waitStartingScreen coroutine.
 */
using UnityEngine;

public class mainMenuPlayNowButton : touchControl {
	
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
			startGameNow();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		startGameNow();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	
	private void startGameNow()
	{
		//Reativar MainScreen Game buttons
		Transform mainButtons = transform.parent;
		mainButtons.gameObject.SetActiveRecursively(false);
		mainButtons.gameObject.active = true;
		
		//Activate starting screen
		GameObject screens = GameObject.FindWithTag("tScreens");
		// Only direct children of tScreens are checked; the main menu is deactivated recursively,
		// other screens only at their own level.
		foreach(Transform ch3 in screens.transform)
		{
			if(ch3.tag == "tStartingScreen"){
				ch3.gameObject.active = true;
				ch3.position = new Vector3(0,0,1.0f);
			}
			else if(ch3.tag=="tMainMenu"){
				ch3.gameObject.SetActiveRecursively(false);
			}
			else{
				ch3.gameObject.active = false;
			}
		}
		
		//Start game
		GameObject gameControler = GameObject.FindWithTag("MainCamera");
		GameControl gc = gameControler.GetComponent("GameControl") as GameControl;
		gc.setNumberOfPlayers(1);
		// The coroutine is started on gc, so it runs on the camera's GameControl rather than on
		// this button.
		gc.StartCoroutine(gc.waitStartingScreen());
		
	}
	
}
