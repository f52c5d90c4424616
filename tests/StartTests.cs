/*
 * Runs the Splash, Mainmenu and Finish scenes. The tests check the splash fade, the About and
 * Manual boxes, input and sound switches, language flags, saving on quit, the debug window and
 * Escape. Most clicks go through Play.Click, which finds an element by its drawn text. Others go
 * to fixed coordinates where a flag overlaps the target element.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashFadesThenLoadsTheMainMenu()
	{
		// With a duration of 1, alpha has dropped after 10 frames, and the menu is loaded within
		// 53 frames (1.06 s) in all.
		Play.Start("Splash", "splash.duration,1");
		Color first = GameObject.Find("Splash").GetComponent<GUITexture>().color;
		Engine.RunFrames(10);
		Assert.True(GameObject.Find("Splash").GetComponent<GUITexture>().color.a < first.a);
		Engine.RunFrames(42);
		Assert.Equal("Mainmenu", Engine.Scene);
	}

	[Fact]
	public void AboutAndManualShowOnOneClickAndHideOnTheNext()
	{
		Play.Start("Mainmenu");
		// Left of the German flag, which lies over the About button.
		Engine.Click(30, 720);
		// One frame suffices because showing a box needs no scene load, unlike Play.Click's two
		// frames.
		Engine.RunFrames(1);
		Assert.Contains(Engine.Screen(), line => line.StartsWith("box") && line.Contains("\"Flatland 1.0\""));
		Play.Click("Manual");
		Assert.Contains(Engine.Screen(), line => line.StartsWith("box") && line.Contains("\"Manual\""));
		// Clicking About and Manual a second time hides both, so no box remains drawn.
		Engine.Click(30, 720);
		Engine.RunFrames(1);
		Play.Click("Manual");
		Assert.DoesNotContain(Engine.Screen(), line => line.StartsWith("box"));
	}

	[Fact]
	public void OptionsSwitchInputNamesLikeRadioButtonsAndSound()
	{
		Play.Start("Mainmenu");
		// Index 1 is player 2's toggle. Choosing Gamepad sets both of player 2's names to the Joy
		// ones, leaves player 1 on Key, and turns player 2's Keyboard off like a radio button.
		Play.Click("Gamepad", 1);
		Assert.Equal("JoyHorizontalP2", Play.Logic.horizontalP2Name);
		Assert.Equal("JoyJumpP2", Play.Logic.jumpP2Name);
		Assert.Equal("KeyHorizontalP1", Play.Logic.horizontalP1Name);
		Assert.Contains("\"Keyboard\" off", Play.Drawn("Keyboard", 1));
		Play.Click("Keyboard", 1);
		Assert.Equal("KeyHorizontalP2", Play.Logic.horizontalP2Name);
		Assert.Contains("\"Gamepad\" off", Play.Drawn("Gamepad", 1));
		// Player 1's Gamepad toggle: right of the Italian flag that lies over its left end.
		Engine.Click(350, 730);
		// Two frames, matching Play.Click, are run after the raw click.
		Engine.RunFrames(2);
		Assert.Equal("JoyJumpP1", Play.Logic.jumpP1Name);
		Play.Click("SFX");
		Play.Click("Music");
		Assert.False(Play.Logic.isSFX);
		Assert.False(Play.Logic.isMusic);
	}

	[Fact]
	public void MusicPlaysAtStartStopsWhenOffAndPlaysAgainWhenOn()
	{
		Play.Start("Mainmenu");
		Assert.Contains("audio: play menuMusic", Play.Output);
		Play.Click("Music");
		// Each music toggle appends one stop or play line, so the newest output line shows the
		// current state.
		Assert.EndsWith("audio: stop menuMusic\n", Play.Output);
		Play.Click("Music");
		Assert.EndsWith("audio: play menuMusic\n", Play.Output);
	}

	[Fact]
	public void AFlagSetsTheLanguageAndOnlyItsFlagIsYellow()
	{
		Play.Start("Mainmenu", "global.language,Italian");
		// Yellow with alpha 1 marks the chosen flag; the other flags use alpha 0.
		Assert.EndsWith("RGBA(1.000, 0.920, 0.016, 1.000)", Play.Drawn("itFlag"));
		Generic.Localizer localizer = GameObject.Find("GameController").GetComponent<Global.Context>().Localizer;
		object sender = null;
		// The handler records the sender, so the test can check that the language change comes
		// from the localizer itself.
		localizer.eventHandler += (s, e) => sender = s;
		Play.Click("frFlag");
		Assert.Equal(SystemLanguage.French, localizer.CurrentLanguage);
		Assert.Same(localizer, sender);
		Assert.DoesNotContain("error:", Play.Output);
		Assert.EndsWith("RGBA(1.000, 0.920, 0.016, 1.000)", Play.Drawn("frFlag"));
		Assert.EndsWith("RGBA(1.000, 0.920, 0.016, 0.000)", Play.Drawn("deFlag"));
		Assert.EndsWith("RGBA(1.000, 0.920, 0.016, 0.000)", Play.Drawn("itFlag"));
	}

	[Fact]
	public void LanguageEventsFromAnotherSenderAreLoggedAsErrors()
	{
		Play.Start("Mainmenu");
		// A sender other than the localizer is logged as an error naming that sender.
		GameObject.Find("LogoGUI").GetComponent<Global.LogoGUI>().HandleLocalizerEvent("flag", System.EventArgs.Empty);
		Assert.Contains("error: Unknown event from 'flag'", Play.Output);
	}

	[Fact]
	public void QuitSavesTheSwitchesAndTheRuntime()
	{
		// Starts from a saved runtime of 10 s. The 152 frames let the splash hand over to the menu
		// before the clicks.
		Play.Start("Splash", "global.runtime,10");
		Engine.RunFrames(152);
		Play.Click("SFX");
		Play.Click("Quit");
		Assert.True(Engine.HasQuit);
		string[] config = File.ReadAllLines("config.csv");
		Assert.Contains("global.sfx,0", config);
		Assert.Contains("global.music,1", config);
		// Splitting with a limit of 2 keeps any comma inside the value.
		float runtime = float.Parse(config.Single(line => line.StartsWith("global.runtime,")).Split(',', 2)[1]);
		// 156 frames of 0.02 s: the splash's and the menu's.
		Assert.InRange(runtime, 13.11f, 13.13f);
	}

	[Fact]
	public void DebugWindowLoadsScenesAndReleaseDrawsNothing()
	{
		Play.Start("Splash", "global.mode,Debug");
		// Debug mode draws a window labeled with the version and scene, and its buttons load each
		// scene by name.
		Assert.NotNull(Play.Drawn("1.0: Splash"));
		Play.Click("Mainmenu");
		Assert.Equal("Mainmenu", Engine.Scene);
		Play.Click("Finish");
		Assert.Equal("Finish", Engine.Scene);
		Play.Click("Splash");
		Assert.Equal("Splash", Engine.Scene);
		// Without the Debug setting, a fresh start draws nothing named TestGUI.
		Play.Start("Finish");
		Assert.DoesNotContain(Engine.Screen(), line => line.Contains("TestGUI"));
	}

	[Fact]
	public void EscapeLoadsTheMainMenuButNotFromTheMenuOrTheSplash()
	{
		Play.Start("Finish");
		Engine.Hold("Escape");
		Engine.RunFrames(5);
		Assert.Equal("Mainmenu", Engine.Scene);
		// Holding Escape for 5 frames loads the menu only once; inside the menu, Escape does not
		// reload.
		Assert.Single(Play.Output.Split('\n'), line => line == "scene Mainmenu");
		Play.Load("Splash");
		// Escape is still held here, yet the splash stays loaded.
		Engine.RunFrames(5);
		Engine.Release("Escape");
		Assert.Equal("Splash", Engine.Scene);
	}
}
