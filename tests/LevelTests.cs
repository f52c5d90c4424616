/*
 * Plays the Level scene, either from the main menu or straight from a copied folder. The tests
 * check building, movement, hazards, catapults, finishing, leaving and level errors through the
 * drawn screen, the printed objects and the audio lines in Engine's output. Play.Level writes a
 * 45-row, 80-column file, so a test only describes the bottom rows. As the positions show, x is
 * the column and y is 44 minus the row index.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Level;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Reloads without clearing Context as Play.Load does, so tries and the chosen level carry
	/// over. One frame carries out the pending load.
	/// </summary>
	private static void LoadAgain()
	{
		Application.LoadLevel("Level");
		Engine.RunFrames(1);
	}

	[Fact]
	public void PlayBuildsTheFirstLevelWithTimerAndTries()
	{
		Play.Start("Mainmenu");
		Play.Click("Play the game");
		Assert.EndsWith("01.txt", Play.Logic.currentLevel);
		Assert.NotNull(Play.Line("stone(Clone) Untagged (79.00, 44.00, 0.00)"));
		Assert.NotNull(Play.Line("fire(Clone) Untagged (4.00, 0.00, 0.00)"));
		Assert.NotNull(Play.Line("grass(Clone) Untagged (20.00, 0.00, 0.00)"));
		Assert.NotNull(Play.Line("home(Clone) Untagged (70.50, 1.00, 0.00)"));
		Assert.NotNull(Play.Line("playerGum(Clone) p1 (8.00, 1.00, 0.00)"));
		// 100 frames of 0.02 s make 2 s, which the timer draws as "2s".
		Engine.RunFrames(100);
		Assert.NotNull(Play.Drawn("2s"));
		Assert.NotNull(Play.Drawn("Tries: 0"));
	}

	[Fact]
	public void UgcLevelsBuildsTheFirstLevelOfItsFolder()
	{
		Play.Start("Mainmenu");
		Play.Click("UGC Levels");
		Assert.Equal(Path.Combine("UGC", "01.txt"), Play.Logic.currentLevel);
		Assert.Equal(new Vector3(1, 0, 0), Play.Position("thornBottom(Clone)"));
	}

	[Fact]
	public void PlayersWalkAndJumpOnlyFromTheGroundWithTheChosenInput()
	{
		Play.Start("Mainmenu");
		Play.Click("Gamepad");
		Play.Click("Play the game");
		Engine.RunFrames(20);
		// Player 1 was switched to Gamepad, so the keyboard axis leaves x at its start of 8. The
		// joystick axis then moves 2 units in 10 frames, that is 10 units per second.
		Play.Walk("KeyHorizontalP1", 1, 10);
		Assert.Equal(8, Play.Position("playerGum(Clone)").x, 3);
		Play.Walk("JoyHorizontalP1", 1, 10);
		Assert.Equal(10, Play.Position("playerGum(Clone)").x, 3);
		Play.Walk("KeyHorizontalP2", 1, 5);
		Assert.Equal(12, Play.Position("playerSteel(Clone)").x, 3);
		// Holding jump for 20 frames yields a single jump, shown by exactly one rock sound line,
		// with height between 2 and 4.
		Play.Walk("KeyJumpP2", 1, 20);
		Assert.InRange(Play.Position("playerSteel(Clone)").y, 2, 4);
		Assert.Single(Play.Output.Split('\n'), line => line.StartsWith("audio: playerSteelEffectRock"));
		// With sound effects off, the next jump still happens but prints no gum sound.
		Play.Logic.isSFX = false;
		Engine.RunFrames(60);
		Play.Walk("JoyJumpP1", 1, 2);
		Assert.True(GameObject.Find("playerGum(Clone)").rigidbody.velocity.y > 5);
		Assert.DoesNotContain("playerGumEffectGum", Play.Output);
	}

	[Fact]
	public void HazardsRespawnFlashAndCountATryButFireIgnoresPlayerTwo()
	{
		Play.Folder();
		// "...1" is row 40, so Gum spawns at x 3 and stands on row 41 at y 3. "...2" is row 43, so
		// Steel spawns at (3, 1) above the 'f' at column 3 of the bottom row.
		Play.Level("Levels/01.txt", "...1", "#f###<#", "", "...2", "#w#f#");
		Play.Load("Level");
		Engine.RunFrames(20);
		Assert.Equal(0, Play.Logic.tries);
		// Walking left drops Gum onto the fire at column 1. It respawns at (3, 4) and the try
		// count rises to 1.
		Play.Walk("KeyHorizontalP1", -1, 6);
		Assert.Equal(new Vector3(3, 4, 0), Play.Position("playerGum(Clone)"));
		Assert.Equal(1, Play.Logic.tries);
		Assert.EndsWith("audio: fireEffectGum at (0.00, 0.00, 0.00)\n", Play.Output);
		// The touched fire turns red, and 21 frames (0.42 s) later it is white again.
		Assert.EndsWith("material " + Color.red, Play.Line("fire(Clone) Untagged (1.00, 3.00"));
		Engine.RunFrames(21);
		Assert.EndsWith("material " + Color.white, Play.Line("fire(Clone) Untagged (1.00, 3.00"));
		// Walking right reaches the '<' cell at column 5, whose contact sound is
		// thornRightEffectGum.
		Play.Walk("KeyHorizontalP1", 1, 6);
		Assert.Equal(2, Play.Logic.tries);
		Assert.Contains("audio: thornRightEffectGum", Play.Output);
		// Steel stood on the fire from the start without losing a try. Walking left to the water
		// at column 1 respawns it and counts the third try.
		Play.Walk("KeyHorizontalP2", -1, 6);
		Assert.Equal(new Vector3(3, 1, 0), Play.Position("playerSteel(Clone)"));
		Assert.Equal(3, Play.Logic.tries);
		Assert.Contains("audio: waterEffectRock", Play.Output);
	}

	[Fact]
	public void ATriggerArmsItsCatapultAndLeavingItDisarms()
	{
		Play.Start("Level");
		LoadAgain();
		Engine.RunFrames(20);
		// Steel starts on the trigger, so its material is green and its catapult has already
		// thrown Steel upward.
		Assert.EndsWith("material " + Color.green, Play.Line("trigger(Clone)"));
		Assert.True(GameObject.Find("playerSteel(Clone)").rigidbody.velocity.y > 0);
		Assert.Contains("audio: catapultEffectRock", Play.Output);
		// Moving player 1 off the trigger turns it white again.
		Play.Walk("KeyHorizontalP1", 1, 10);
		Assert.EndsWith("material " + Color.white, Play.Line("trigger(Clone)"));
		Engine.RunFrames(100);
		Assert.Equal(0.8f, Play.Position("playerSteel(Clone)").y, 2);
	}

	[Fact]
	public void CatapultAndTriggerPairInEitherOrderAndTheirDigitIsNoPlayer()
	{
		Play.Folder();
		// Columns 0 to 13 read c2 @2 . c1 @1 . @3 c3. A digit names the pair, whether it follows a
		// catapult or a trigger, and spawns no player.
		Play.Level("Levels/01.txt", "c2@2.c1@1.@3c3");
		Play.Load("Level");
		Assert.Null(GameObject.Find("playerGum(Clone)"));
		Assert.Null(GameObject.Find("playerSteel(Clone)"));
		GameObject[] triggers = (GameObject[])typeof(LevelLogic).GetField("triggers", BindingFlags.NonPublic | BindingFlags.Instance)
			.GetValue(GameObject.Find("GameController").GetComponent<LevelLogic>());
		// The private triggers array is indexed by digit, so entries 1 to 3 are read. Each
		// catapult sits half a cell right of its column, so c1 in column 5 gives 5.5.
		float[] receivers = triggers.Skip(1).Take(3).Select(t => ((CatapultController)t.GetComponent<TriggerController>().receiver).transform.position.x).ToArray();
		Assert.Equal(new[] { 5.5f, 0.5f, 12.5f }, receivers);
	}

	[Fact]
	public void BothPlayersHomeLoadTheFinish()
	{
		Play.Start("Level");
		// Player 1's axis stays held while player 2 walks for 330 frames (6.6 s), so both reach
		// home and Finish loads.
		Engine.Hold("KeyHorizontalP1");
		Play.Walk("KeyHorizontalP2", 1, 330);
		Engine.Release("KeyHorizontalP1");
		Assert.Equal("Finish", Engine.Scene);
	}

	[Fact]
	public void AbortOrEscapeReturnToTheMainMenu()
	{
		Play.Start("Level");
		Play.Click("Abort");
		Assert.Equal("Mainmenu", Engine.Scene);
		LoadAgain();
		// Escape is looked up by its key name, so two held frames are enough to leave.
		Play.Walk("Escape", 1, 2);
		Assert.Equal("Mainmenu", Engine.Scene);
	}

	[Fact]
	public void DebugLevelButtonsStepThroughEachFolderAndWrap()
	{
		// In Debug mode the menu draws level buttons. With two levels in the folder, "+" after
		// 02.txt wraps to 01.txt and "-" wraps back.
		Play.Start("Mainmenu", "global.mode,Debug");
		Play.Click("Level Int.");
		Assert.EndsWith("01.txt", Play.Logic.currentLevel);
		Play.Click("+");
		Assert.EndsWith("02.txt", Play.Logic.currentLevel);
		Play.Click("+");
		Assert.EndsWith("01.txt", Play.Logic.currentLevel);
		Play.Click("-");
		Assert.EndsWith("02.txt", Play.Logic.currentLevel);
		Play.Click("Level Ext.");
		Assert.Equal(Path.Combine("UGC", "01.txt"), Play.Logic.currentLevel);
	}

	[Fact]
	public void LevelErrorsAreLogged()
	{
		Play.Folder();
		Play.Level("Levels/01.txt", "#", "#");
		// Keeps rows 0 to 43 and adds an unpadded "#" as row 44. That row is shorter than 80, so
		// it is warned about and builds nothing, and only row 43's stone at (0, 1) exists.
		File.WriteAllLines("Levels/01.txt", File.ReadAllLines("Levels/01.txt").Take(44).Append("#"));
		// 02.txt has 44 empty rows, one fewer than the 45 required, so the reload logs an error
		// instead of building.
		File.WriteAllLines("Levels/02.txt", new string[44]);
		Play.Load("Level");
		Assert.Contains("warning: The row 44 from file '" + Path.Combine("Levels", "01.txt") + "' is shorter than 80", Play.Output);
		Assert.Single(Engine.Objects(), line => line.StartsWith("stone(Clone) Untagged (0.00, 1.00, 0.00)"));
		Assert.Single(Engine.Objects(), line => line.StartsWith("stone"));
		LoadAgain();
		Assert.Contains("error: The file '" + Path.Combine("Levels", "02.txt") + "' contains less than 45 rows", Play.Output);
		Directory.Delete("Levels", true);
		Directory.CreateDirectory("Levels");
		// An empty Levels folder gives the no-levels warning.
		LoadAgain();
		Assert.Contains("warning: No levels found!", Play.Output);
	}
}
