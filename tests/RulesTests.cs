/*
 * Checks the game's rules two ways. RulesTests calls textHandler and Player directly.
 * RoundRulesTests and GroupRulesTests play sessions through Play.Game and Play.Released and read
 * the printed screens, GameControl's static fields and scene objects. The assembly attribute turns
 * off parallel test runs. Each session redirects System.Console and resets the same static fields,
 * so two running at once would mix their output and state. Sink builds the shared sequence of a
 * hole that ends in the cup after a chosen number of strokes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules of the first commit's code that need no scene.</summary>
public class RulesTests
{
	/// <summary>
	/// Each key takes three lines of the languages file after the count line, so the file has 1 + 7
	/// × 3 = 22 lines.
	/// </summary>
	static readonly string[] keys = { "Player", "Par", "Stroke", "Hole", "OneHole", "BirdieSub", "BogeySub" };

	[Fact]
	public void LanguagesFileHasEveryKeyTheScriptsAskInBothLanguages()
	{
		// The file is read from the test output directory; its first line holds the language
		// count, 2.
		string[] lines = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources/Languages/Languages.txt"));
		Assert.Equal("2", lines[0]);
		Assert.Equal(1 + keys.Length * 3, lines.Length);

		textHandler t = new textHandler();
		t.loadLanguagesFile("Languages/Languages");
		Assert.Equal("Jugador", t.getTextInLanguage("Player", 0));
		Assert.Equal("Jogador", t.getTextInLanguage("Player", 1));
		foreach (string key in keys) {
			Assert.False(string.IsNullOrWhiteSpace(t.getTextInLanguage(key, 0)), key);
			Assert.False(string.IsNullOrWhiteSpace(t.getTextInLanguage(key, 1)), key);
		}
		// An unknown key and an out-of-range language index 2 both yield a single space rather
		// than null.
		Assert.Equal(" ", t.getTextInLanguage("Nothing", 0));
		Assert.Equal(" ", t.getTextInLanguage("Player", 2));
	}

	[Fact]
	public void PlayerShowsLongNamesShortened()
	{
		// The full name adds the player number, while the shown name uses only the base name, cut
		// past six characters: "Jugador" (7) becomes "Jugado..", and "Abcdef" (6) stays whole.
		Player p = new Player(1, "Jugador");
		Assert.Equal("Jugador 1", p.getName());
		Assert.Equal("Jugado..", p.getShowName());
		p.setName("Abcdef");
		Assert.Equal("Abcdef", p.getShowName());
		p.setName("Abcdefg");
		Assert.Equal("Abcdef..", p.getShowName());
	}

	[Fact]
	public void PlayerKeepsScoresOfHoles1To18Only()
	{
		Player p = new Player(2, "Jogador");
		p.addStroke(1);
		p.addStroke(1);
		// Hole 1 gets two strokes and hole 18 is set to 4. Holes 0 and 19 are outside 1 to 18, so
		// they are ignored and read -1, and the total is 2 + 4 = 6.
		p.setScore(18, 4);
		p.addStroke(0);
		p.addStroke(19);
		p.setScore(19, 5);
		Assert.Equal(2, p.getScore(1));
		Assert.Equal(4, p.getScore(18));
		Assert.Equal(-1, p.getScore(0));
		Assert.Equal(-1, p.getScore(19));
		Assert.Equal(6, p.getTotalScore());
		// reset clears every score and renames the player with the new number.
		p.reset(3, "Jogador");
		Assert.Equal(0, p.getTotalScore());
		Assert.Equal("Jogador 3", p.getName());
	}
}

/// <summary>The rules that a round rests on, played through the host.</summary>
public class RoundRulesTests
{
	static string Sink(int par, int strokes)
	{
		List<string> play = new List<string>();
		// Hole 1 has par 3, so for par 2 the session first moves one hole on.
		if (par == 2) play.Add("send MainCamera DebugNext");
		play.AddRange(Play.Repeat("send MainCamera addStroke", strokes));
		play.AddRange(new[] { "enter Hole", "show" });
		return Play.LastScreen(Play.Game(Play.Released(play.ToArray())));
	}

	/// <summary>
	/// Strokes against par: one under is Birdie with a subtitle, equal is Par, one over is Bogey,
	/// and a single stroke is a hole in one whatever the par.
	/// </summary>
	[Theory]
	[InlineData(3, 1, "¡Hoyo en uno!", "")]
	[InlineData(2, 2, "Par!", "")]
	[InlineData(3, 2, "Birdie!", "Un golpe bajo par")]
	[InlineData(2, 3, "Bogey!", "Un golpe sobre par")]
	[InlineData(3, 3, "Par!", "")]
	[InlineData(3, 4, "Bogey!", "Un golpe sobre par")]
	public void ScoreClassLabelsStrokesAgainstPar(int par, int strokes, string label, string sub)
	{
		string screen = Sink(par, strokes);
		Assert.Contains("ParText: Par: " + par, screen);
		// The trailing newline pins where each text ends, so an empty subtitle is matched exactly.
		Assert.Contains("ScoreClassText: " + label + "\n", screen);
		Assert.Contains("ScoreClassText2: " + sub + "\n", screen);
		Assert.Contains("[ScoreContinue]", screen);
		Assert.DoesNotContain("[scorCardContinuebutton]", screen);
	}

	[Theory]
	[InlineData(2, 4)]
	[InlineData(3, 5)]
	public void ScoreClassOpensTheScorecardWithoutScoreButtonsPastBogey(int par, int strokes)
	{
		string screen = Sink(par, strokes);
		Assert.DoesNotContain("ScoreClassText", screen);
		Assert.DoesNotContain("[ScoreContinue]", screen);
		Assert.Contains("[scorCardContinuebutton]", screen);
		Assert.Contains("total: " + strokes, screen);
	}

	[Fact]
	public void ContinueGoesToTheNextPlayerThenTheNextHoleThenTheFinalCard()
	{
		// With two players, continuing after player 1 sinks keeps hole 1 for player 2; with one
		// player, continuing moves to hole 2 after 1.1 s.
		string next = Play.LastScreen(Play.Game(Play.Released("send MainCamera setNumberOfPlayers 2", "send MainCamera addStroke",
			"enter Hole", "tap ScoreContinue", "show")));
		Assert.Contains("PlayerText: Jugador: Jugador 2", next);
		Assert.Contains("HoleText: Hoyo: 1", next);
		Assert.Contains("[PlaceBall]", next);

		string hole = Play.LastScreen(Play.Game(Play.Released("send MainCamera addStroke", "enter Hole", "tap ScoreContinue", "wait 1.1", "show")));
		Assert.Contains("PlayerText: Jugador: Jugador 1", hole);
		Assert.Contains("HoleText: Hoyo: 2", hole);

		// From hole 1, DebugPrevious lands on hole 18, so sinking there ends the round and
		// continuing shows the final card.
		string final = Play.LastScreen(Play.Game(Play.Released("send MainCamera DebugPrevious", "send MainCamera addStroke",
			"enter Hole", "tap ScoreContinue", "show")));
		Assert.Contains("[NewGame]", final);
		Assert.Contains("[Facebook]", final);
		Assert.Contains("h18: 1", final);
		Assert.Equal(18, GameControl.onLevel);
	}

	[Fact]
	public void SixStrokesLeaveTheStoppedBallInPlay()
	{
		// Five counted strokes plus one real shot make 6, one short of the 7 that removes the
		// ball.
		List<string> play = new List<string>(Play.Repeat("send MainCamera addStroke", 5));
		play.AddRange(new[] { "drag Ball 0 -7", "wait 5", "show" });
		string screen = Play.LastScreen(Play.Game(Play.Released(play.ToArray())));
		Assert.Contains("StrokeText: Golpes: 6", screen);
		Assert.DoesNotContain("[Strokes]", screen);
		Assert.True(GameObject.FindWithTag("tBall").rigidbody.IsSleeping());
	}

	[Fact]
	public void ShotPowerFollowsTheDragUpTo70Pixels()
	{
		// A 35-pixel drag, half of 70, selects palo4 and gives a z speed of 3.3 to 3.75.
		Play.Game(Play.Released("drag Ball 0 -35"));
		Assert.Equal("palo4", Play.Object("Palo").renderer.material.name);
		Play.Game(Play.Released("drag Ball 0 -35", "wait 0.2"));
		Assert.InRange(GameObject.FindWithTag("tBall").rigidbody.velocity.z, 3.3f, 3.75f);
		// A 140-pixel rightward drag sends the ball to negative x, against the drag direction.
		Play.Game(Play.Released("drag Ball 140 0", "wait 0.3"));
		Assert.InRange(GameObject.FindWithTag("tBall").rigidbody.velocity.x, -7.5f, -6.5f);
	}

	[Fact]
	public void ReleaseWithoutADragHidesTheClubAndTakesNoShot()
	{
		string output = Play.Game(Play.Released("tap Ball", "wait 0.5", "show"));
		Assert.DoesNotContain("Sound: putt", output);
		Assert.Contains("StrokeText: Golpes: 0", Play.LastScreen(output));
		Assert.False(Play.Object("Palo").active);
		Assert.False(Play.Object("Flecha").active);

		// A quick tap after a shot, released on the frame after the press: the last shot's drag is not used again.
		Play.Game(Play.Released("drag Ball 0 -7", "wait 5"));
		// A press and release on consecutive frames after the ball stops must not reuse the
		// earlier drag, so the ball stays asleep and the club stays hidden.
		GameObject ball = GameObject.FindWithTag("tBall");
		Play.Touch(ball, 0, TouchPhase.Began);
		Play.Touch(ball, 0, TouchPhase.Ended);
		for (int i = 0; i < 25; i++) Scene.Step();
		Assert.True(ball.rigidbody.IsSleeping());
		Assert.False(Play.Object("Palo").active);
	}
}

/// <summary>The rules that group play rests on.</summary>
public class GroupRulesTests
{
	[Fact]
	public void PlayerConfigShowsNextUntilTheLastPlayerAndWarnsPastTheCount()
	{
		// With two players, Next shows while player 1 is configured; after Next, Continue shows
		// instead and player 2 is current.
		Play.Game("tap GroupPlay", "tap Players2");
		Assert.True(Play.Object("boton_proximo_roll").active);
		Assert.False(Play.Object("boton_continuar_roll").active);
		Play.Game("tap GroupPlay", "tap Players2", "tap boton_proximo_roll");
		Assert.False(Play.Object("boton_proximo_roll").active);
		Assert.True(Play.Object("boton_continuar_roll").active);
		Assert.True(Play.Object("boton_continuar").active);
		Assert.Equal(2, Play.Control().getCurrPlayer());

		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter output = new System.IO.StringWriter();
		System.Console.SetOut(output);
		// The console is redirected around the direct call to capture the warning; asking for
		// player 3 of 2 leaves the current player at 2.
		Play.Control().PlayerConfig(3, Play.Object("ButtonsPlayerConfig").transform);
		System.Console.SetOut(console);
		Assert.Contains("Warning: Attempt to set more players than allowed", output.ToString());
		Assert.Equal(2, Play.Control().getCurrPlayer());
	}

	[Fact]
	public void TakenColourIsSkippedAndCannotBeChosen()
	{
		// Player 1 takes white, so player 2 starts on orange at index 1 and tapping white again
		// changes nothing.
		Play.Game("tap GroupPlay", "tap Players3", "tap white", "tap boton_proximo_roll", "tap white");
		Assert.Equal(1, ballColorChoice.currColorIdx);
		Assert.Equal("orange", ballColorChoice.currColorName);
		Vector3 p = Play.Object("colorChoiceblurbola").transform.position;
		Assert.Equal(new[] { 0.55f, 0.30f }, new[] { p.x, p.y });
		// Gray is refused the second time, and yellow is taken at index 5.
		Play.Game("tap GroupPlay", "tap Players3", "tap gray", "tap boton_proximo_roll", "tap gray", "tap yellow");
		Assert.Equal(5, ballColorChoice.currColorIdx);
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 0, 1 }, ballColorChoice.colorsActive);
	}

	/// <summary>
	/// Each player count picks card textures numbered count − 1 and sets fixed heights for the
	/// continue, new game and share buttons.
	/// </summary>
	[Theory]
	[InlineData(1, 0.457f, 0.42f, 0.292f)]
	[InlineData(2, 0.397f, 0.4f, 0.27f)]
	[InlineData(3, 0.335f, 0.309f, 0.18f)]
	[InlineData(4, 0.272f, 0.309f, 0.18f)]
	public void PlayerCountSetsTheCardTexturesAndButtonHeights(int players, float cont, float newGame, float facebook)
	{
		Play.Game("tap GroupPlay", "tap Players" + players);
		Assert.Equal(players, GameControl.nPlayers);
		Assert.Equal("es_scoreCard" + (players - 1), Play.Object("scorecard").guiTexture.texture.name);
		Assert.Equal("es_scoreCardFinal" + (players - 1), Play.Object("scorecardFinal").guiTexture.texture.name);
		Assert.Equal(cont, Play.Object("scorCardContinuebutton").transform.position.y);
		Assert.Equal(newGame, Play.Object("NewGame").transform.position.y);
		Assert.Equal(facebook, Play.Object("Facebook").transform.position.y);
	}
}
