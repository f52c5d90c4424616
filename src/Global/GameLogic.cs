/*
 * Holds game-wide state shared by all scenes: counters, debug flag, sound and music switches,
 * input names, and the level directory and index. init copies start values from configuration, so
 * it must run after Configuration and Localizer exist. Each assignment to State first moves the
 * old value into PreviousState.
 */
using UnityEngine;
using Generic;

namespace Global
{
	/// <summary>
	/// Class containing and managing complete GameState and all related Variables
	/// </summary>
	public class GameLogic : BaseContext
	{

		public float elapsedTime; //Total time for Level
		public int tries; //Number of tries
		public bool isDebug; //Debug Mode
		public Quaternion currentSkyboxRotation;
		public Rect showTestGUIWindowRect = new Rect (8, 256, 96, 416); //Location of the TestGUI-Window

		public string levelPath; //Path to the levels
		public string levelFileExtension; //File extension of levels
		public string currentLevel;
		public bool isSFX = true;
		public bool isMusic = true;
		public string horizontalP1Name = "KeyHorizontalP1";
		public string jumpP1Name = "KeyJumpP1";
		public string horizontalP2Name = "KeyHorizontalP2";
		public string jumpP2Name = "KeyJumpP2";
		/// <summary>
		/// Starts at -1 because LevelLogic increments before indexing, so the first load picks
		/// sorted file 0.
		/// </summary>
		public int currentLevelCounter = -1;

		private GameState state = GameState.Mainmenu;
		public GameState State {
			get { return state; }
			set { PreviousState = state; state = value; }
		}

		public GameState PreviousState { get; set; }

		/// <summary>
		/// Initializes the variables of game logic
		/// </summary>
		public override void init(Context context)
		{
			base.init (context);
			Application.runInBackground = true;
			ctx.Localizer.CurrentLanguage = ctx.Configuration.getValueAsLanguage ("global.language");
			// Debug mode is on only when global.mode equals Debug, ignoring case; any other or
			// null value leaves it off.
			isDebug = string.Equals(ctx.Configuration.getValue ("global.mode"),"Debug", System.StringComparison.OrdinalIgnoreCase);
			isSFX = ctx.Configuration.getValueAsBool ("global.sfx");
			isMusic = ctx.Configuration.getValueAsBool ("global.music");
			levelPath = ctx.Configuration.getValue ("level.internal.path");
			levelFileExtension = ctx.Configuration.getValue ("level.extension");
		}
			
	}
}
