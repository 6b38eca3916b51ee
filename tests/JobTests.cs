/*
 * Plays whole scripted sessions through Play.Game, which resets GameControl's static fields,
 * redirects the console and feeds each command to the host. The tests then check the printed
 * screens, the static fields and the scene objects left afterwards. Output is split on the "==
 * screen ==" marker: each segment holds everything printed after one marker up to the next. Index
 * 1 is the screen Host.Show prints at start, so the first show command lands at index 2. JobTests
 * covers the menu and the start of a game. RoundTests mostly starts from Play.Released and covers
 * placing, striking, sinking and hazards.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test a job (DESIGN section 8), played through the host.</summary>
public class JobTests
{
	[Fact]
	public void StartPicksTheBuildAndTextsOfTheSystemLanguageAndAsksForTheBanner()
	{
		// Play.Game defaults to es-ES at 480 by 320, so Spanish texts and es_ textures are
		// expected; wait 2.1 lets the two-second starting screen pass before show.
		string es = Play.Game("tap PlayNow", "wait 2.1", "show");
		Assert.Contains("Download: http://adserver.adtech.de/", es);
		Assert.Contains("[ScreenMainMenu] es_ScreenMainMenu", es);
		Assert.Contains("PlayerText: Jugador: Jugador 1", es);

		// With pt-BR the Portuguese set is chosen instead, and no es_ texture name may appear
		// anywhere in that session's output.
		string pt = Play.Game("pt-BR", 480, 320, "tap PlayNow", "wait 2.1", "show");
		Assert.Contains("[ScreenMainMenu] pt_ScreenMainMenu", pt);
		Assert.DoesNotContain("es_", pt);
		string screen = Play.LastScreen(pt);
		Assert.Contains("StrokeText: Tacadas: 0", screen);
		Assert.Contains("HoleText: Buraco: 1", screen);
		Assert.Contains("PlayerText: Jogador: Jogador 1", screen);
	}

	[Fact]
	public void InstructionsMenuOpensTogglesAndGoesBack()
	{
		// Tapping Instructions replaces the main menu, so PlayNow must no longer be listed on the
		// last screen.
		string open = Play.LastScreen(Play.Game("tap Instructions", "show"));
		Assert.Contains("[ScreenInstructions]", open);
		Assert.Contains("[Inst-Toggle]", open);
		Assert.DoesNotContain("[PlayNow]", open);

		string output = Play.Game("tap Instructions", "tap Inst-Toggle", "show");
		// The flag is static, so it still holds the value left by the last toggle after Play.Game
		// returns; Play.Game sets it back to true on entry.
		Assert.False(GameControl.Instructions);
		Assert.Contains("[ScreenInstructions] es_instructionsOff", Play.LastScreen(output));
		// Two toggles bring the flag back to true, and Back restores the main menu without the
		// instructions screen or its own Back button.
		output = Play.Game("tap Instructions", "tap Inst-Toggle", "tap Inst-Toggle", "tap Back", "show");
		Assert.True(GameControl.Instructions);
		string back = Play.LastScreen(output);
		Assert.Contains("[PlayNow]", back);
		Assert.Contains("[ScreenMainMenu]", back);
		Assert.DoesNotContain("[ScreenInstructions]", back);
		Assert.DoesNotContain("[Back]", back);
	}

	[Fact]
	public void PlayNowStartsHoleOneAfterTheTwoSecondStartingScreen()
	{
		string output = Play.Game("tap PlayNow", "show", "wait 1.9", "show", "wait 0.2", "show");
		// Segments 2, 3 and 4 are the shows at 0 s, 1.9 s (still the starting screen) and 2.1 s
		// (hole 1 ready).
		string[] screens = output.Split("== screen ==");
		Assert.Contains("[StartingGameScreen]", screens[2]);
		Assert.DoesNotContain("[PlayNow]", screens[2]);
		Assert.Contains("[StartingGameScreen]", screens[3]);
		string hole = screens[4];
		Assert.DoesNotContain("[StartingGameScreen]", hole);
		Assert.Contains("ParText: Par: 3", hole);
		Assert.Contains("StrokeText: Golpes: 0", hole);
		Assert.Contains("HoleText: Hoyo: 1", hole);
		Assert.Contains("PlayerText: Jugador: Jugador 1", hole);
		// Holes are counted from 1, so the first hole is level 1 and not 0.
		Assert.Equal(1, GameControl.onLevel);
	}
}

public class RoundTests
{
	/// <summary>
	/// Looked up by tag on every call rather than kept, so each read sees the ball of the session
	/// just played.
	/// </summary>
	static GameObject Ball() { return GameObject.FindWithTag("tBall"); }

	[Fact]
	public void InstructionPagesComeBeforeAndAfterTheFirstPlacementOnly()
	{
		// With instructions on, three NavForward taps show pages 0 to 2 (segments 2 to 4), the
		// fourth shows the first-placement prompt with no page (segment 5), and tapping the tee
		// brings page 3 (segment 6).
		string output = Play.Game("tap PlayNow", "wait 2.1", "show", "tap NavForward", "show", "tap NavForward", "show",
			"tap NavForward", "show", "tap Tee", "show");
		string[] screens = output.Split("== screen ==");
		for (int page = 0; page < 3; page++) {
			Assert.Contains("[GamePlayInst] es_gamePlayInst" + page, screens[2 + page]);
			Assert.Contains("[NavForward]", screens[2 + page]);
		}
		Assert.DoesNotContain("[GamePlayInst]", screens[5]);
		Assert.Contains("[PlaceBall] es_placeBallFirst", screens[5]);
		Assert.Contains("[GamePlayInst] es_gamePlayInst3", screens[6]);
		// While page 3 is shown the ball is still held kinematic, so it cannot be struck yet.
		Assert.True(Ball().rigidbody.isKinematic);

		// Closing page 3 turns Instructions off, so hole 2 shows the plain placeBall prompt
		// instead of placeBallFirst.
		output = Play.Game("tap PlayNow", "wait 2.1", "tap NavForward", "tap NavForward", "tap NavForward", "tap Tee",
			"tap NavForward", "show", "enter Hole", "tap ScoreContinue", "wait 1.1", "show");
		screens = output.Split("== screen ==");
		Assert.DoesNotContain("[GamePlayInst]", screens[2]);
		Assert.False(GameControl.Instructions);
		Assert.DoesNotContain("[GamePlayInst]", screens[3]);
		Assert.Contains("[PlaceBall] es_placeBall", screens[3]);
		Assert.Contains("HoleText: Hoyo: 2", screens[3]);
	}

	[Fact]
	public void TouchOnTheTeeShowsTheMagnifierPlacesTheBallAndReleasesIt()
	{
		// Instructions are switched off before Play Now so no page blocks the tee; until it is
		// placed, the ball waits at x = 100.
		Play.Game("tap Instructions", "tap Inst-Toggle", "tap Back", "tap PlayNow", "wait 2.1");
		Assert.Equal(100, Ball().transform.position.x);
		Play.Game(Play.Released());
		// Released ends with tap Tee; the magnifier keeps its lupaBall texture but is hidden once
		// the ball is placed at (-2, 0.06, -1) and released.
		Assert.Equal("lupaBall", Play.Object("lupa_placeball").guiTexture.texture.name);
		Assert.False(Play.Object("lupa_placeball").active);
		Vector3 p = Ball().transform.position;
		Assert.Equal(new[] { -2f, 0.06f, -1f }, new[] { p.x, p.y, p.z });
		Assert.False(Ball().rigidbody.isKinematic);
		Assert.True(Ball().GetComponent<BallBehaviour>().bactive);
		Assert.False(Play.Object("Tee").active);
		Assert.False(Play.Object("PlaceBall").active);
		Assert.Equal(new Vector3(0, 180, 0), Ball().transform.FindChild("ballTexture").eulerAngles);
	}

	[Fact]
	public void DragOnTheBallAimsAndTheReleaseStrikesOnceUpToTheStrokeLimit()
	{
		// A 70-pixel downward drag selects the ninth club and arrow materials; RulesTests shows 35
		// pixels giving palo4.
		Play.Game(Play.Released("drag Ball 0 -70"));
		Assert.Equal("palo9", Play.Object("Palo").renderer.material.name);
		Assert.Equal("flecha9", Play.Object("Flecha").renderer.material.name);
		string output = Play.Game(Play.Released("drag Ball 0 -70", "wait 0.3", "show"));
		// Splitting on the putt sound gives two parts only when the sound was printed exactly once
		// for the shot.
		Assert.Equal(2, output.Split("Sound: putt").Length);
		Assert.Contains("StrokeText: Golpes: 1", Play.LastScreen(output));
		// The ball starts at z = -1, and the downward drag sends it forward to larger z.
		Assert.True(Ball().transform.position.z > -1);

		// A touch that the system cancels: the next press aims afresh.
		Play.Game(Play.Released());
		// Each Touch call is one frame. After a Canceled phase the next press must aim afresh, so
		// a 35-pixel drag from dy 0 gives the same 3.3 to 3.75 z speed as a plain 35-pixel drag.
		Play.Touch(Ball(), 8, TouchPhase.Began);
		Play.Touch(Ball(), 8, TouchPhase.Canceled);
		for (int i = 0; i < 25; i++) Scene.Step();
		Play.Touch(Ball(), 0, TouchPhase.Began);
		Play.Touch(Ball(), -35, TouchPhase.Moved);
		Play.Touch(Ball(), -35, TouchPhase.Ended);
		for (int i = 0; i < 10; i++) Scene.Step();
		Assert.InRange(Ball().rigidbody.velocity.z, 3.3f, 3.75f);

		// Hitting the Wall reverses the ball's z velocity.
		Play.Game(Play.Released("drag Ball 0 -10", "wait 0.3", "hit Wall"));
		Assert.True(Ball().rigidbody.velocity.z < 0);

		List<string> shots = new List<string>();
		// Seven short shots, each with five seconds to stop, reach 7 strokes: the strokes window
		// opens and the ball is removed (ball: none).
		for (int i = 0; i < 7; i++) shots.AddRange(new[] { "drag Ball 0 -7", "wait 5" });
		shots.Add("show");
		string limit = Play.LastScreen(Play.Game(Play.Released(shots.ToArray())));
		Assert.Contains("StrokeText: Golpes: 7", limit);
		Assert.Contains("[Strokes] es_strokesWindow", limit);
		Assert.Contains("[StrokesContinue]", limit);
		Assert.Contains("[StrokesScore]", limit);
		Assert.Contains("ball: none", limit);
	}

	[Fact]
	public void SinkingShowsTheLabelAndTheScorecardColoursEachHoleAgainstPar()
	{
		// addStroke counts a stroke without a shot. Hole 1 takes 1 stroke, then holes 2 and 3 take
		// 3 each, so the total is 7.
		List<string> play = new List<string> { "send MainCamera addStroke", "enter Hole", "show", "tap ScoreContinue", "wait 0.5", "show", "wait 0.6" };
		play.AddRange(Play.Repeat("send MainCamera addStroke", 3));
		play.AddRange(new[] { "enter Hole", "tap ScoreContinue", "wait 1.1" });
		play.AddRange(Play.Repeat("send MainCamera addStroke", 3));
		play.AddRange(new[] { "enter Hole", "tap ScoreCard", "show" });
		string output = Play.Game(Play.Released(play.ToArray()));
		string[] screens = output.Split("== screen ==");
		// The sink sound is printed after the initial screen and before the first show, so it
		// falls in segment 1.
		Assert.Contains("Sound: sink", screens[1]);
		Assert.Contains("ScoreClassText: ¡Hoyo en uno!", screens[2]);
		Assert.Contains("[ScoreContinue]", screens[2]);
		Assert.Contains("[ScoreCard]", screens[2]);
		// After moving on to hole 3, only level3 remains, placed at x = 0; the earlier level
		// objects are gone.
		Assert.Equal(0f, Play.Object("level3").transform.position.x);
		Assert.Null(Play.Object("level1"));
		Assert.Null(Play.Object("level2"));

		string card = Play.LastScreen(output);
		Assert.Contains("[scorCardContinuebutton]", card);
		Assert.Contains("[scorecard] es_scoreCard0", card);
		GameObject row = GameObject.FindWithTag("tScore").transform.FindChild("ScorePlayer1").gameObject;
		// Hole 1: 1 stroke on par 3 is green. Hole 2: 3 strokes is red, above its par of 2. Hole
		// 3: 3 strokes is white, at par. Hole 4 was not played, so it stays empty and hidden.
		string[] expected = { "1", "3", "3", "" };
		Color[] colours = { Color.green, Color.red, Color.white };
		for (int h = 1; h <= 4; h++) {
			GUIText t = row.transform.FindChild("h" + h).guiText;
			Assert.Equal(expected[h - 1], t.text);
			if (h < 4) Assert.Equal(colours[h - 1], t.material.color);
			else Assert.False(t.gameObject.active);
		}
		Assert.Equal("7", row.transform.FindChild("total").guiText.text);
		Assert.Equal("hole0", Play.Object("Hole").renderer.material.name);
	}

	[Fact]
	public void HazardsSplashAndPenalizeSlowAndPushTheBall()
	{
		// Segment 1 holds the splash sound, 2 the show right after entering the water with no
		// window yet, 3 the window after 0.4 s, and 4 the penalty stroke with the placement prompt
		// after continuing.
		string output = Play.Game(Play.Released("enter Water", "show", "wait 0.4", "show", "tap SplashContinue", "show", "tap Tee"));
		string[] screens = output.Split("== screen ==");
		Assert.Contains("Sound: splash", screens[1]);
		Assert.DoesNotContain("[Splash] es_splashWindow", screens[2]);
		Assert.Contains("[Splash] es_splashWindow", screens[3]);
		Assert.Contains("[SplashContinue]", screens[3]);
		Assert.Contains("StrokeText: Golpes: 1", screens[4]);
		Assert.Contains("[PlaceBall]", screens[4]);
		Assert.False(Ball().rigidbody.isKinematic);

		output = Play.LastScreen(Play.Game(Play.Released("enter OffCourse", "show")));
		Assert.Contains("[OffCourse] es_offCourseWindow", output);
		Assert.Contains("ball: none", output);
		output = Play.Game(Play.Released("enter OffCourse", "tap OffContinue", "tap Tee", "show"));
		Assert.Contains("StrokeText: Golpes: 1", Play.LastScreen(output));

		Play.Game(Play.Released("enter Sand"));
		// Sand raises the ball's drag to 17, and leaving it restores 0.7.
		Assert.Equal(17f, Ball().rigidbody.drag);
		Play.Game(Play.Released("enter Sand", "leave Sand"));
		Assert.Equal(0.7f, Ball().rigidbody.drag);

		Play.Game(Play.Released("wait 0.5"));
		GameObject squirrel = GameObject.FindWithTag("tArdilla");
		float x = squirrel.transform.position.x, scale = squirrel.transform.localScale.x;
		// Within two seconds the squirrel changes both its x position and its x scale.
		Play.Game(Play.Released("wait 2"));
		Assert.NotEqual(x, GameObject.FindWithTag("tArdilla").transform.position.x);
		Assert.NotEqual(scale, GameObject.FindWithTag("tArdilla").transform.localScale.x);
		Play.Game(Play.Released("hit Squirrel"));
		// A squirrel hit pushes the ball sideways at about 0.59 in either direction.
		Assert.InRange(Mathf.Abs(Ball().rigidbody.velocity.x), 0.58f, 0.6f);

		// Five DebugNext commands move on to a hole with a Ramp, which pushes the ball to an x
		// speed near 1.
		output = Play.Game(Play.Released(Play.Repeat("send MainCamera DebugNext", 5).Concat(new[] { "tap Tee", "hit Ramp" }).ToArray()));
		Assert.Contains("hola", output);
		Assert.InRange(Ball().rigidbody.velocity.x, 0.98f, 1f);
	}
}
