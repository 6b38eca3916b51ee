/*
 * Sets the match's player count from a Players1 to Players4 button and moves from the group play
 * screen to the first player's configuration. A press can come as a touch or as mouse messages;
 * both end in goToPlayerConfig.
 */
using UnityEngine;

/// <summary>
/// One of the Players1..Players4 buttons: sets the number of players and opens the first player's
/// configuration screen.
/// </summary>
public class groupPlayButton : touchControl {
	
	public int players;
	
	void Awake () {
		// Scales the inset from a 480 by 320 layout, so 40 by 20 becomes 80 by 40 on a 960 by 640
		// screen.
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
			goToPlayerConfig();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		goToPlayerConfig();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void goToPlayerConfig()
	{
		GameObject gameControler = GameObject.FindWithTag("MainCamera");
		GameControl gc = gameControler.GetComponent("GameControl") as GameControl;
		// The count is set before PlayerConfig below.
		gc.setNumberOfPlayers(players);
		
		//Deactive GroupPlay
		GameObject groupPlay = GameObject.FindWithTag("tGroupPlay");
		// Under the host's Animation, this moves the screen to x -1 and the config screen to x 0.
		groupPlay.GetComponent<Animation>().Play("moveToLeftOut");
		
		//Activate the first player's config
		GameObject playerConfig = GameObject.FindWithTag("tPlayerConfig");
		playerConfig.GetComponent<Animation>().Play("moveToLeftIn");
		playerConfig.GetComponent<PlayerKeyboardInput>().enabled = true;
		PlayerKeyboardInput.nickname = gc.getDefaultPlayerName()+" 1";
		
		Transform aux = transform.parent;
		// Hides every group button, this one included, but keeps the group itself active.
		aux.gameObject.SetActiveRecursively(false);
		aux.gameObject.active = true;
		
		GameObject colorButton = GameObject.FindWithTag("tBallColorButtons");
		colorButton.SetActiveRecursively(true);
		
		// aux.parent is the BUTTONS node that holds ButtonsPlayerConfig.
		gc.PlayerConfig(1,aux.parent.FindChild("ButtonsPlayerConfig"));
	}
}
