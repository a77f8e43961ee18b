/*
 * Tests that drive the game through Player.Run with a script of commands, capture what it prints,
 * and then check that output, the scene in Engine.objects, the last frame's GUI.drawn and the
 * stored PlayerPrefs. Each Play starts from the menu, but PlayerPrefs persist in a file across
 * tests and runs, so tests that read a board first store the entries they expect. Easy keeps its
 * board under the suffix 2, Medium under 1 and Hard under no suffix.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test for each thing the game does, each a session of the start's commands on its own levels.
public class JobTests {
	/// <summary>
	/// Five frames with space held, then one frame after release, in which GetKeyUp fires the shot.
	/// </summary>
	const string Fire = "hold space 0.1\nwait 0.02";

	static string Play(params string[] commands) {
		var output = new StringWriter();
		Console.SetOut(output);
		Player.Run(new StringReader(string.Join("\n", commands)));
		return output.ToString();
	}

	/// <summary>
	/// GUI.drawn is cleared before each frame's OnGUI, so this reads only the last frame's labels.
	/// </summary>
	static string[] Labels() => GUI.drawn.Where(d => d.kind == "label").Select(d => d.text).ToArray();

	static bool InScene(Type script) => Engine.objects.SelectMany(g => g.components).Any(c => c.GetType() == script);

	[Theory]
	[InlineData("Hard", typeof(ScoreCamHS))]
	[InlineData("Medium", typeof(ScoreCamMS))]
	[InlineData("Easy", typeof(ScoreCamES))]
	public void NameIsStoredAndEachButtonLoadsItsLevel(string button, Type scoreCam) {
		// Typing and clicking are separate commands, so the name is entered one frame before the
		// button is pressed; 45 characters are typed and only the first 40 are expected to be
		// stored.
		Play("type " + new string('x', 20) + " " + new string('y', 24), "click " + button);
		Assert.Equal(new string('x', 20) + " " + new string('y', 19), PlayerPrefs.GetString("playername"));
		Assert.True(InScene(scoreCam));
	}

	[Fact]
	public void BoardsListEveryEntryBestFirst() {
		// The Hard board stays unsorted, Medium is stored out of order and holds a name with a
		// comma, which survives because arrays are kept as JSON, and Easy is empty.
		PlayerPrefsX.SetIntArray("Scores", new[] { 5000 });
		PlayerPrefsX.SetStringArray("playerNames", new[] { "Ann" });
		PlayerPrefsX.SetIntArray("Scores1", new[] { 3000, 9000, 6000 });
		PlayerPrefsX.SetStringArray("playerNames1", new[] { "Cy", "Bo, Jr", "Di" });
		PlayerPrefsX.SetIntArray("Scores2", new int[0]);
		PlayerPrefsX.SetStringArray("playerNames2", new string[0]);
		// One menu frame, so OnGUI draws the boards.
		Play("wait 0.02");
		Assert.Equal(new[] { "Chicken Chucker!", " 5000", " Ann", " 9000", " Bo, Jr", " 6000", " Di", " 3000", " Cy" }, Labels());
	}

	[Fact]
	public void CannonMovesAndStaysInsideTheScreensMargins() {
		// The screen spans x -40 to 40 in the levels.
		var shown = Play("click Easy", "hold Horizontal=1 0.5", "show", "hold LeftShift 3", "show", "hold RightShift 3", "show");
		Assert.Contains("cannon [Untagged] at (10, -20, 0)", shown);
		Assert.Contains("cannon [Untagged] at (-10, -20, 0)", shown);
		Assert.Contains("cannon [Untagged] at (30, -20, 0)", shown);
	}

	[Fact]
	public void VerticalAxisTurnsTheBarrel() {
		var shown = Play("click Easy", "hold Vertical=1 0.5", "show");
		// 285 is -75 wrapped into 0 to 360 by Transform.
		Assert.Contains("label (800, 20, 200, 50) Angle: 285", shown);
	}

	[Fact]
	public void LettingGoOfSpaceFiresWithTheCharge() {
		var shown = Play("click Easy", "hold Vertical=-1 0.5", "hold space 1.5", "show", "wait 0.02");
		Assert.Contains("F: 1.49", shown);
		var ball = Engine.objects.Single(g => g.tag == "sphere");
		var force = ball.components.OfType<Rigidbody>().Single().force;
		Assert.True(ball.components.OfType<BulletController>().Any());
		// Turning (0, 1500, 0) by 75 degrees about z gives these components, as Quaternion's Turn
		// computes them.
		Assert.Equal(-1500 * Math.Sin(75 * Math.PI / 180), force.x, 0.5);
		Assert.Equal(1500 * Math.Cos(75 * Math.PI / 180), force.y, 0.5);
	}

	[Fact]
	public void BallIsRemovedOnTheFloorAndOutOfView() {
		// The floor removes the newest ball; hide then targets the earlier one, which is the last
		// one left.
		Play("click Easy", Fire, Fire, "hit floor", "hide");
		Assert.DoesNotContain(Engine.objects, g => g.tag == "sphere");
	}

	[Theory]
	[InlineData("Easy", "0.4", 18)]
	[InlineData("Medium", "0.2", 14)]
	[InlineData("Hard", "-0.1", 10)]
	public void HoopGoesDownThenUpAtItsLevelsPace(string button, string yAfterASecond, int secondsToTurn) {
		var shown = Play("click " + button, "wait 1", "show", "wait " + (secondsToTurn - 1), "show");
		// The camera is made first in each level, so each piece after the first begins at one
		// show's list of objects.
		var shows = shown.Split("camera [MainCamera]");
		Assert.Contains("hoop [Untagged] at (25, " + yAfterASecond + ", 0)", shows[1]);
		Assert.Contains("sf] at (25, -12, 0) angle 0 material down", shows[1]);
		Assert.Contains("wall [wall] at (30, 0, 0) angle 0 material up", shows[2]);
		Assert.Contains("ceiling [ceiling] at (0, 30, 0) angle 0 material up", shows[2]);
	}

	[Theory]
	[InlineData("Easy")]
	[InlineData("Medium")]
	[InlineData("Hard")]
	public void BallOnTheScoreFloorCountsForItsLevel(string button) {
		Play("click " + button, Fire, "hit sf");
		// Each counter is a static field on its level's score camera script.
		Assert.Equal(1, button == "Easy" ? ScoreCamES.counter : button == "Medium" ? ScoreCamMS.counter : ScoreCamHS.counter);
		Assert.DoesNotContain(Engine.objects, g => g.tag == "sphere");
	}

	[Theory]
	[InlineData("Easy", "2")]
	[InlineData("Medium", "1")]
	[InlineData("Hard", "")]
	public void ThirdBallWinsAndPutsTheScoreOnTheLevelsBoard(string button, string board) {
		// Emptied first so that the won score is the board's only entry.
		PlayerPrefsX.SetIntArray("Scores" + board, new int[0]);
		PlayerPrefsX.SetStringArray("playerNames" + board, new string[0]);
		// The first trailing frame ends the round and loads the menu; the second draws the menu's
		// boards for Labels.
		var shown = Play("type Eve", "click " + button, Fire, "hit sf", Fire, "hit sf", Fire, "hit sf", "wait 0.02", "wait 0.02");
		Assert.Contains("You won!", shown);
		Assert.Equal(new[] { "Eve" }, PlayerPrefsX.GetStringArray("playerNames" + board));
		Assert.Equal(new[] { 9900 }, PlayerPrefsX.GetIntArray("Scores" + board));
		Assert.Contains(" Eve", Labels());
	}

	[Fact]
	public void RoundIsLostAtAHundredSeconds() {
		// The second show is never run; the timer's label is checked after one second, and the
		// loss after the full hundred.
		var shown = Play("click Easy", "wait 1", "show", "wait 99");
		Assert.Contains("Time: 1 / 100", shown);
		Assert.Contains("You lost!", shown);
		Assert.True(InScene(typeof(MenuController)));
	}

	[Fact]
	public void BallOnTheTargetChangesItAndRemovesTheBlock() {
		var shown = Play("click Easy", Fire, "hit target", "show");
		Assert.Contains("target [Untagged] at (-20, 10, 0) angle 0 material hit", shown);
		Assert.DoesNotContain("[block]", shown);
	}
}

// The rules that a won round's score rests on: loadScore, then saveScore, as the round calls them.
public class BoardRuleTests {
	/// <summary>
	/// The static methods are called directly with no scene, on the Easy board, to cover a new
	/// player, a higher score and a lower one that leaves the entry unchanged.
	/// </summary>
	[Theory]
	[InlineData("Bo", 7000, "Ann,Bo", "5000,7000")]
	[InlineData("Ann", 7000, "Ann", "7000")]
	[InlineData("Ann", 3000, "Ann", "5000")]
	public void WinJoinsOrRaisesThePlayersEntry(string player, int score, string names, string scores) {
		PlayerPrefsX.SetStringArray("playerNames2", new[] { "Ann" });
		PlayerPrefsX.SetIntArray("Scores2", new[] { 5000 });
		ScoreCamES.playername = player;
		ScoreCamES.score = score;
		ScoreCamES.loadScore();
		ScoreCamES.saveScore();
		Assert.Equal(names, string.Join(",", PlayerPrefsX.GetStringArray("playerNames2")));
		Assert.Equal(scores, string.Join(",", PlayerPrefsX.GetIntArray("Scores2")));
	}
}
