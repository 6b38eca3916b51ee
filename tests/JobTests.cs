using UnityEngine;
using Xunit;

/// <summary>One test a job (DESIGN section 8), played through the host.</summary>
public class JobTests
{
	[Fact]
	public void StartPicksTheBuildAndTextsOfTheSystemLanguageAndAsksForTheBanner()
	{
		string es = Play.Game("tap PlayNow", "wait 2.1", "show");
		Assert.Contains("Download: http://adserver.adtech.de/", es);
		Assert.Contains("[ScreenMainMenu] es_ScreenMainMenu", es);
		Assert.Contains("PlayerText: Jugador: Jugador 1", es);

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
		string open = Play.LastScreen(Play.Game("tap Instructions", "show"));
		Assert.Contains("[ScreenInstructions]", open);
		Assert.Contains("[Inst-Toggle]", open);
		Assert.DoesNotContain("[PlayNow]", open);

		string output = Play.Game("tap Instructions", "tap Inst-Toggle", "show");
		Assert.False(GameControl.Instructions);
		Assert.Contains("[ScreenInstructions] es_instructionsOff", Play.LastScreen(output));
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
		Assert.Equal(1, GameControl.onLevel);
	}
}
