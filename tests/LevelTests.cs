/*
 * Drives the player the way its console loop does: each test builds a scene from level types with
 * Player.Build, feeds commands through Player.Run, and checks the printed lines or the scene
 * objects. The scene, time and input are static and reset by every Build, so parallel tests are
 * turned off to keep one test from overwriting another's scene.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net.NetworkInformation;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	// Builds the scene with these levels, runs the commands and returns the last line printed.
	static string Play(Type[] levels, params string[] commands)
	{
		Player.Build(levels);
		// Aggregate starts from the line of Build's first frame and replaces it with each
		// command's result, so with no commands that first line is returned.
		return commands.Aggregate(Player.Line(), (line, command) => Player.Run(command));
	}

	static string Play(Type level, params string[] commands)
	{
		return Play(new[] { level }, commands);
	}

	static string InFrench(Func<string> play)
	{
		var culture = CultureInfo.CurrentUICulture;
		// Set before play runs, because ZGameManager.Start reads the language through
		// Application.systemLanguage in the first frame that Player.Build steps.
		CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
		try
		{
			return play();
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
		}
	}

	[Fact]
	public void TheGameStartsOnTheFirstLevelAndASolvedLevelBringsTheNext()
	{
		Assert.Equal("Y1level(Clone) text=englishSprite", Play(new[] { typeof(Y1level), typeof(Y2level) }));
		// send calls Win on every running script, and after that single frame the line already
		// names the second level.
		Assert.StartsWith("Y2level(Clone) text=englishSprite", Player.Run("send Win"));
		// An unknown command returns before any frame is stepped.
		Assert.Equal("unknown command: bogus", Player.Run("bogus"));
		// wait 1 is Math.Round(1 / (1/60)) = 60 frames.
		Assert.StartsWith("Y2level(Clone)", Player.Run("wait 1"));
		Assert.Equal("no level", Player.Run("send Key"));
	}

	[Fact]
	public void TheLevelShowsTheDevicesLanguage()
	{
		Assert.Equal("Y1level(Clone) text=frenchSprite", InFrench(() => Play(typeof(Y1level))));
		Assert.Equal("Y1level(Clone) text=englishSprite", Play(typeof(Y1level)));
	}

	[Theory]
	[InlineData(typeof(Y1level))]
	[InlineData(typeof(Y20level))]
	public void WinSolves(Type level)
	{
		Assert.Equal("no level", Play(level, "send Win"));
	}

	[Fact]
	public void Y2PressesStepThroughThePicturesThenTheKeySolves()
	{
		Player.Build(typeof(Y2level));
		var key = ((Y2level)Player.OnScreen()).clé.transform;
		new GameObject("after").transform.parent = key.parent;
		// Word [2] of each line is the image field, so shown[p - 1] holds the picture after press
		// p.
		var shown = Enumerable.Range(1, 33).Select(press => Player.Run("send Button").Split(' ')[2]).ToArray();
		var steps = new[] { 2, 3, 4, 5, 7, 9, 11, 16, 21, 26, 31, 33 };
		for (int k = 0; k < steps.Length; k++)
		{
			// For k = 0, press 2 must show tab[0] and differ from press 1; each later listed press
			// brings in the next picture.
			Assert.Equal("image=tab[" + k + "]", shown[steps[k] - 1]);
			Assert.NotEqual(shown[steps[k] - 1], shown[steps[k] - 2]);
		}
		Assert.Equal(3, key.GetSiblingIndex());
		Assert.Equal("no level", Player.Run("send Key"));
	}

	[Theory]
	[InlineData(typeof(Y12level), "Input2", "Donuts", true)]
	[InlineData(typeof(Y12level), "Input2", "donut", false)]
	[InlineData(typeof(Y13level), "InputField", "Z", true)]
	[InlineData(typeof(Y13level), "InputField", "y", false)]
	[InlineData(typeof(Y17level), "InputField", "DONUTS", true)]
	[InlineData(typeof(Y17level), "InputField", " donuts", false)]
	[InlineData(typeof(Y21level), "InputField", "Horse", true)]
	[InlineData(typeof(Y21level), "InputField", "pony", false)]
	[InlineData(typeof(Y22level), "InputField", "Ma", true)]
	[InlineData(typeof(Y22level), "InputField", "mee", false)]
	[InlineData(typeof(Y23level), "InputField", "star", true)]
	[InlineData(typeof(Y27level), "Input", "princess", true)]
	[InlineData(typeof(Y27level), "Input", "princesse", false)]
	[InlineData(typeof(Y29level), "InputField", "the wind", true)]
	[InlineData(typeof(Y29level), "InputField", "breeze", false)]
	public void TypedAnswer(Type level, string method, string answer, bool solves)
	{
		// type fills the level's public Text field named input, then the answer method is sent
		// with no arguments.
		var line = Play(level, "type " + answer, "send " + method);
		Assert.Equal(solves, line == "no level");
	}

	[Fact]
	public void Y27InFrenchTakesOnlyTheFrenchWord()
	{
		Assert.StartsWith("Y27level", InFrench(() => Play(typeof(Y27level), "type princess", "send Input")));
		Assert.Equal("no level", InFrench(() => Play(typeof(Y27level), "type princesse", "send Input")));
	}

	[Fact]
	public void Y14RightCodeSolvesAndAWrongOneClears()
	{
		// Four presses spell 1234, which neither solves the level nor is cleared at once; wait 0.5
		// runs 30 frames, after which the code is empty.
		Assert.Equal("Y14level(Clone) code=\"1234\" text=englishSprite x=inactive",
			Play(typeof(Y14level), "send Button1", "send Button2", "send Button3", "send Button4"));
		Assert.EndsWith("code=\"\" text=englishSprite x=active", Player.Run("wait 0.5"));
		Player.Run("send Button4");
		Player.Run("send Button3");
		Player.Run("send Button4");
		Assert.EndsWith("code=\"4343\" text=englishSprite x=active", Player.Run("send Button3"));
		// Game(Clone) is the copy that ZGameManager makes; its button shows levelDone after 4343,
		// and 66 more frames (wait 1.1) solve the level.
		Assert.Equal("levelDone", GameObject.Find("Game(Clone)").transform.Find("ButtonNbLevel").GetComponent<Image>().sprite.name);
		Assert.Equal("no level", Player.Run("wait 1.1"));
	}

	[Fact]
	public void Y23GoSetsTheLockTrigger()
	{
		Play(typeof(Y23level), "send Go");
		Assert.True(((Y23level)Player.OnScreen()).animPhoto.GetBool("lock"));
	}

	[Fact]
	public void Y30TakesOnlyTheExactCode()
	{
		var cheat = string.Concat(Enumerable.Range(0, 4).Select(k => " text_tab[" + k + "]=\"I CHEAT\""));
		Assert.Equal("Y30level(Clone) text=englishSprite inputFieldImage=none" + cheat + " input=\"\"", Play(typeof(Y30level)));
		// GameObject.Find searches only active objects, so no active ButtonNbLevel is left once
		// this level has started.
		Assert.Null(GameObject.Find("ButtonNbLevel"));
		var level = (Y30level)Player.OnScreen();
		Assert.All(level.text_tab, t => Assert.Same(level.transform, t.transform.parent));
		// The text after the method name is passed as one string argument, which Frame.Send
		// converts to the method's parameter type.
		Assert.Contains("inputFieldImage=white", Player.Run("send Test2 3"));
		Assert.StartsWith("Y30level", Player.Run("send Test 031"));
		// 031 keeps the level on screen while 31 solves it, so the leading zero does not give the
		// same code.
		Assert.Equal("no level", Player.Run("send Test 31"));
	}

	[Fact]
	public void Y12TurnedOverShowsTheHiddenPicture()
	{
		// wait 0.3 is 18 frames; with x = 0 the picture turns, with x = 0.5 it stays normal.
		Assert.Contains("image=retourné", Play(typeof(Y12level), "tilt 0 0 1", "wait 0.3"));
		Assert.Contains("image=normal", Play(typeof(Y12level), "tilt 0.5 0 1", "wait 0.3"));
	}

	[Fact]
	public void Y15WaitsForTheYearPast2030()
	{
		var line = Play(typeof(Y15level), "wait 5");
		Assert.Equal(DateTime.Now.Year > 2030 ? "no level" : "Y15level(Clone) text=englishSprite prisonnier=none", line);
	}

	[Fact]
	public void Y16ThreeEqualFruitsSolve()
	{
		Player.Build(typeof(Y16level));
		for (int pull = 0; pull < 1000; pull++)
		{
			// Skip(1).Take(3) keeps the three fields after the level name, and Substring(6) drops
			// the six characters before each sprite name, which Player's blanks call
			// arrayFruit[i].
			var fruits = Player.Run("send Manette").Split(' ').Skip(1).Take(3).Select(s => s.Substring(6)).ToArray();
			Assert.All(fruits, f => Assert.Matches(@"^arrayFruit\[[0-5]\]$", f));
			if (fruits.Distinct().Count() == 1)
			{
				Assert.Equal("no level", Player.Run("wait 1.1"));
				return;
			}
		}
		Assert.Fail("no three equal fruits in 1000 pulls");
	}

	[Fact]
	public void Y18HeadsetAsksTheQuestion()
	{
		const string level = "Y18level(Clone) text=englishSprite question=\"Is he alive ?\" yes=\"yes\" no=\"no\" panelQuestion=";
		// headset on plays the sound with the panel hidden; 90 frames later (wait 1.5) the panel
		// shows.
		Assert.Equal(level + "inactive", Play(typeof(Y18level), "headset on"));
		var son = ((Y18level)Player.OnScreen()).son;
		Assert.True(son.isPlaying);
		Assert.Equal(level + "active", Player.Run("wait 1.5"));
		// Dead hides the panel again, and 96 more frames (wait 1.6) bring it back, until
		// unplugging hides it and stops the sound.
		Assert.Equal(level + "inactive", Player.Run("send Dead"));
		Assert.Equal(level + "active", Player.Run("wait 1.6"));
		Assert.Equal(level + "inactive", Player.Run("headset off"));
		Assert.False(son.isPlaying);
		Assert.Equal("no level", Player.Run("send Alive"));
	}

	[Fact]
	public void Y19UprightSolves()
	{
		// With x = 0.5 no image shows; tilt 0 1 0 shows win, and 120 frames (wait 2) bring the
		// next level.
		Assert.EndsWith("image=none", Play(new[] { typeof(Y19level), typeof(Y20level), typeof(Y1level) }, "tilt 0.5 1 0"));
		Assert.EndsWith("image=win", Player.Run("tilt 0 1 0"));
		Assert.StartsWith("Y20level", Player.Run("wait 2"));
		// Solved once, even though the tilt held for a second: the level after it is not skipped.
		Assert.StartsWith("Y1level", Player.Run("send Win"));
	}

	[Fact]
	public void Y24StaysWithNoBatteryReading()
	{
		Assert.Equal("Y24level(Clone) text=englishSprite chat=none", Play(typeof(Y24level), "wait 1"));
	}

	[Fact]
	public void Y25CircleRoundTheRegionsSolvesAndAnotherPathStartsOver()
	{
		// Touches land on the region centres that Player.Level sets; top, right, left, bottom, top
		// leaves the level on screen.
		Assert.StartsWith("Y25level", Play(typeof(Y25level), "touch 0 100", "touch 100 0", "touch -100 0", "touch 0 -100", "touch 0 100"));
		Assert.StartsWith("Y25level", Player.Run("touch 0 -100"));
		Player.Run("touch 100 0");
		Player.Run("touch 0 100");
		Player.Run("touch -100 0");
		Player.Run("touch 0 -100");
		// Bottom, right, top, left and back to bottom, then lifting the finger, solves.
		Assert.Equal("no level", Player.Run("lift"));
	}

	[Fact]
	public void Y26ShowsTheMinutesToMidnight()
	{
		var line = Play(typeof(Y26level), "wait 0.5");
		var now = DateTime.Now;
		// Minutes left in a 1440-minute day, for this minute and the one before it, because the
		// level read the clock a moment earlier; 1440 at midnight reads as 0.
		var left = new[] { now.AddMinutes(-1), now }.Select(t => 1440 - (t.Hour * 60 + t.Minute)).Select(m => m == 1440 ? "0" : m.ToString());
		Assert.Contains(line.Split('"')[1], left);
	}

	[Fact]
	public void Y28LeavingTheGameSolves()
	{
		// Frame.Send converts the argument true to bool; wait 2.1 runs 126 frames.
		Assert.EndsWith("image=e1", Play(typeof(Y28level), "send OnApplicationFocus true", "wait 2.1"));
		Assert.EndsWith("image=e2", Player.Run("send OnApplicationFocus false"));
		Assert.Equal("no level", Player.Run("wait 2.1"));
		Assert.EndsWith("image=f1", InFrench(() => Play(typeof(Y28level))));
	}

	[Fact]
	public void Y31SolvesWithNoNetwork()
	{
		var line = Play(typeof(Y31level), "wait 1.1");
		Assert.Equal(NetworkInterface.GetIsNetworkAvailable() ? "Y31level(Clone) text=\"you are being\\nhacked...\"" : "no level", line);
	}

	[Fact]
	public void Y32TheBulbDroppedOnArchimedeSolves()
	{
		// Player.Level put main at (-3, 0, 0) and finish at (3, 0, 0), and the stub camera leaves
		// screen points unchanged, so mouse 3 0 drops the bulb on finish.
		Play(typeof(Y32level), "send OnMouseOver", "wait 1", "send OnMouseOver", "mouse 3 0", "send OnMouseDrag", "send OnMouseUp");
		var level = (Y32level)Player.OnScreen();
		Assert.Contains("archimede=winArchimede dragImage=transparent ampouleDragImage=transparent", Player.Run("wait 0.5"));
		Assert.False(level.dragObject.GetComponent<CircleCollider2D>().enabled);
		Assert.Equal("no level", Player.Run("wait 2"));
	}

	[Fact]
	public void Y32DroppedElsewhereTheBulbGoesBack()
	{
		// mouse 1 2 drops the bulb away from finish.
		Play(typeof(Y32level), "send OnMouseOver", "wait 1", "send OnMouseOver", "mouse 1 2", "send OnMouseDrag");
		var main = ((Y32level)Player.OnScreen()).main;
		Assert.Equal(1.1f, main.localScale.x);
		Assert.EndsWith("indice_panel=inactive", Player.Run("send Indice"));
		Player.Run("send OnMouseUp");
		// The stub's Vector3 == allows an error of 1e-5, so the restored position and scale may
		// differ by rounding.
		Assert.True(main.position == new Vector3(-3, 0, 0) && main.localScale == new Vector3(1, 1, 1));
		Assert.EndsWith("indice_panel=active", Player.Run("send Indice"));
		Assert.StartsWith("Y32level", Player.Run("wait 3"));
	}
}
