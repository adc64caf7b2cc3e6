/*
 * Plays the built game in a separate process through Player, sends scripted commands and checks
 * the lines it prints. The show command prints an object's state, list prints the active objects,
 * and every scene load prints a Scene loaded line. Player.InOrder checks that expected lines
 * appear in order, and counting Scene loaded lines tells whether a scene was reloaded. FirstDot
 * runs the frog scene once to learn the colour the fixed seed gives, so the frog tests can pick
 * the matching control and the wrong one.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The level map, the scroll menu and the frog game, played through the start program.
public class MapTests
{
	[Fact]
	public void PressedLevelOpensTheGameAtThatLevelAndABlockedOneDoesNot()
	{
		// Level4 is clicked first and must not start a game.
		string run = new Player().Play("wait 1; load map; wait 0.1; show LevelText; click level4; wait 1; click level3; wait 1; load map; wait 0.1; show LevelText");

		// Only the level3 click loads game, and it does so once. Back on the map the text reads
		// Level 3.
		Player.InOrder(run, "LevelText active=yes text=\"Level 1\"", "Scene loaded: game", "LevelText active=yes text=\"Level 3\"");
		Assert.Single(Regex.Matches(run, "Scene loaded: game"));
	}

	[Fact]
	public void MapCameraMovesAgainstTheSwipeInsideItsBorders()
	{
		string run = new Player().Play("wait 1; load map; wait 0.1; show MapCamera; swipe 0 -10; show MapCamera; swipe -10 0; show MapCamera; swipe 0 -100; swipe 0 -100; show MapCamera");

		// The camera moves against the swipe. A y swipe of -10 adds 40 to z, and an x swipe of -10
		// adds 40 to x. Two y swipes of -100 stop at z -9, one step of 400 past -409, so the
		// border holds the rest.
		Player.InOrder(run, "MapCamera active=yes pos=(-200.0, 311.0, -449.0)", "MapCamera active=yes pos=(-200.0, 311.0, -409.0)",
			"MapCamera active=yes pos=(-160.0, 311.0, -409.0)", "MapCamera active=yes pos=(-160.0, 311.0, -9.0)");
	}

	[Fact]
	public void ScrollMenuMovesOnePageATapAndBlocksAtEitherEnd()
	{
		string run = new Player().Play("wait 1; load menu; show item1; show PagePoint; click scroll_left; click scroll_right; wait 0.5; show item2; show PagePoint"
			+ "; click scroll_right; wait 0.5; show item2; click scroll_left; wait 0.5; show item1; show item2");

		// Tapping left on the first page does nothing. Right brings item2 to the centre and moves
		// the page marker from -50 to 50. Right again on the last page leaves item2 in place. Left
		// brings item1 back and pushes item2 to x 600.
		Player.InOrder(run, "item1 active=yes pos=(0.0, -300.0, -20.0)", "PagePoint active=yes pos=(-50.0, -450.0, 0.0)",
			"item2 active=yes pos=(0.0, -300.0, -20.0)", "PagePoint active=yes pos=(50.0, -450.0, 0.0)", "item2 active=yes pos=(0.0, -300.0, -20.0)",
			"item1 active=yes pos=(0.0, -300.0, -20.0)", "item2 active=yes pos=(600.0, -300.0, -20.0)");
	}
}

public class FrogTests
{
	/// <summary>The colour of the first dot, which the seed fixes: it reaches the target 2.5 s after the load.</summary>
	static string FirstDot()
	{
		// The seed defaults to 1, so every run here draws the same first dot.
		return Regex.Match(new Player().Play("wait 1; load frog; wait 2.5; list"), @"(\w+)Dot\(Clone\)").Groups[1].Value;
	}

	[Fact]
	public void ButtonOfTheTargetsColourScoresAndAnotherStartsAgain()
	{
		string dot = FirstDot();
		// The wrong colour is whichever of Red and Blue the dot is not.
		string other = dot == "Red" ? "Blue" : "Red";
		string right = new Player().Play("wait 1; load frog; wait 2.5; click " + dot + "Button; wait 0.1; show ScoreText");
		Assert.Contains("text=\"1\"", Player.Shown(right, "ScoreText"));

		string wrong = new Player().Play("wait 1; load frog; wait 2.5; click " + other + "Button; wait 0.1; show ScoreText");
		// A wrong press reloads frog, which gives a second Scene loaded line, and the score stays
		// 0.
		Assert.Equal(2, Regex.Matches(wrong, "Scene loaded: frog").Count);
		Assert.Contains("text=\"0\"", Player.Shown(wrong, "ScoreText"));
	}

	[Fact]
	public void HeldBottleOfTheDotsTypeTakesItAndAnotherStartsAgain()
	{
		string dot = FirstDot();
		string other = dot == "Red" ? "Blue" : "Red";
		// Holding the matching bottle for 2 s takes the dot before the list is printed, and the
		// scene loads only once.
		string taken = new Player().Play("wait 1; load frog; press " + dot + "Bottle; wait 2; list; release");
		Assert.DoesNotContain("Dot(Clone)", taken);
		Assert.Single(Regex.Matches(taken, "Scene loaded: frog"));

		string wrong = new Player().Play("wait 1; load frog; press " + other + "Bottle; wait 2; release");
		Assert.Equal(2, Regex.Matches(wrong, "Scene loaded: frog").Count);
	}
}
