using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules of the first commit's code that need no scene.</summary>
public class RulesTests
{
	static readonly string[] keys = { "Player", "Par", "Stroke", "Hole", "OneHole", "BirdieSub", "BogeySub" };

	[Fact]
	public void LanguagesFileHasEveryKeyTheScriptsAskInBothLanguages()
	{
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
		Assert.Equal(" ", t.getTextInLanguage("Nothing", 0));
		Assert.Equal(" ", t.getTextInLanguage("Player", 2));
	}

	[Fact]
	public void PlayerShowsLongNamesShortened()
	{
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
		p.setScore(18, 4);
		p.addStroke(0);
		p.addStroke(19);
		p.setScore(19, 5);
		Assert.Equal(2, p.getScore(1));
		Assert.Equal(4, p.getScore(18));
		Assert.Equal(-1, p.getScore(0));
		Assert.Equal(-1, p.getScore(19));
		Assert.Equal(6, p.getTotalScore());
		p.reset(3, "Jogador");
		Assert.Equal(0, p.getTotalScore());
		Assert.Equal("Jogador 3", p.getName());
	}
}
