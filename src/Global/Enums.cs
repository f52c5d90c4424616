/*
 * Shared enumerations for game states, scenes, player characters and level element kinds;
 * GameScene values are turned into strings to load scenes by name.
 */
using UnityEngine;

namespace Global 
{
	public enum GameState
	{
		Splash = 0,
		Mainmenu,
		Playing,
		Pause
	}
	
	public enum GameScene
	{
		Splash = 0,
		Mainmenu,
		Level,
		Finish
	}
	
	public enum Player
	{
		Gum = 0,
		Rock,
		Wood
	}
	
	public enum LevelElement
	{
		Player,
		Switch,
		Fire,
		ThornTop,
		ThornBottom,
		ThornLeft,
		ThornRight,
		Water,
		Stone,
		Grass,
		Air,
		Trigger,
		Catapult,
		Home
	}
}
