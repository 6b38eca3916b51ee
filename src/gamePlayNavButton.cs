using UnityEngine;

/// <summary>
/// Every button of the tGamePlayNavButtons group: the in-game instruction pages, the continue buttons
/// of the scorecard, stroke-limit, splash and off-course windows, and the score buttons. Each acts by
/// its own tag.
/// </summary>
public class gamePlayNavButton : touchControl {
	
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
			navigate();
		}
		
	}
	
	void OnMouseDown()
	{
		changeToOverColor();
	}
	
	void OnMouseUp()
	{
		changeToNormalColor();
		navigate();
	}
	private void changeToOverColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0.25f);}
	private void changeToNormalColor(){gameObject.guiTexture.color = new Color(0.5f,0.5f,0.5f,0f);}
	
	private void navigate()
	{
		GameObject gameControler = GameObject.FindWithTag("MainCamera");
		GameControl gc = gameControler.GetComponent("GameControl") as GameControl;
		
		// Hides the buttons of the group; the group itself stays active
		GameObject navButtons = GameObject.FindWithTag("tGamePlayNavButtons");
		navButtons.SetActiveRecursively(false);
		navButtons.active = true;
		
		if(tag == "tNavForward") {
			nextInstructionPage(gc);
		}
		else if(tag == "tScardContinueButton" || tag == "tStrokesCont") {
			hideStats();
			// Next player, else next hole, else the final card
			if(gc.getCurrPlayer() < GameControl.nPlayers) {
				gc.nextPlayer();
			} else if(GameControl.onLevel < 18) {
				// Run on GameControl so the coroutine outlives this hidden button.
				gc.StartCoroutine(gc.nextLevel());
			} else {
				gc.showScoreCardFinal();
			}
		}
		else if(tag == "tStrokesScore") {
			hideStats();
			gc.showScoreCard();
		}
		else if(tag == "tSplashContinue" || tag == "tOffContinueButton") {
			hideStats();
			gc.OffCoursePlaceBall();
		}
	}
	
	/// <summary>
	/// Pages 0 to 2 come before the first ball placement; after page 2 the tee is shown. Page 3 comes
	/// after the placement, and then the ball is released.
	/// </summary>
	private void nextInstructionPage(GameControl gc)
	{
		GameObject gPlayScreens = GameObject.FindWithTag("tGamePlayScreens");
		Transform inst = gPlayScreens.transform.FindChild("GamePlayInst");
		
		if(GameControl.idxGamePlayInstText < 2) {
			GameControl.idxGamePlayInstText++;
			inst.GetComponent<GameplayInstructionScreen>().changeScreen(GameControl.idxGamePlayInstText);
			gameObject.active = true;
		}
		else if(GameControl.idxGamePlayInstText == 2) {
			inst.gameObject.active = false;
			GameObject.FindWithTag("tBallBaseColl").SetActiveRecursively(true);
			gc.showUpperWindow();
		}
		else {
			GameControl.Instructions = false;
			gc.PlaceBallFunctionality();
		}
	}
	
	private void hideStats()
	{
		GameObject stats = GameObject.FindWithTag("tStats");
		stats.SetActiveRecursively(false);
		stats.active = true;
	}
}
