/*
 * In debug mode only, shows a label with the version and current level file, and a draggable
 * window that jumps between scenes and levels. The window rect is stored in GameLogic, so its
 * position persists across scene loads. Level buttons rely on LevelLogic incrementing
 * currentLevelCounter before it loads: -1 loads the first file, subtracting 2 steps back one, and
 * leaving the counter alone steps forward one.
 */
using UnityEngine;

namespace Global
{ 
	/// <summary>
	/// Developer Class to test the different levels directly.
	/// </summary>
	public class TestGUI : BaseGUI
	{
		public GUISkin testGUISkin;

		private string version;

		protected override void Start ()
		{
			base.Start ();
			if (testGUISkin == null) {
				Debug.LogError("Please assign a testGUISkin in the inspector!");
				return;
			}
			version = ctx.Configuration.getValue ("global.version");
		}

		protected override void OnGUI() {
			base.OnGUI ();
			GUI.skin = testGUISkin;
			if (ctx.GameLogic.isDebug) {
				GUI.backgroundColor =  backgroundColor;
				GUI.Label(new Rect(8, Screen.height-20, 1024-256, 20), version+": "+ctx.GameLogic.currentLevel);
				GUI.backgroundColor =  Color.blue;
				// Window ID 99 identifies this window to IMGUI; the returned rect keeps any drag
				// the user made.
				ctx.GameLogic.showTestGUIWindowRect = GUI.Window (99, ctx.GameLogic.showTestGUIWindowRect, showWindow, "TestGUI");
			}
		}

		private void showWindow (int windowID) {
			if (GUI.Button(new Rect (8, 24, 80, 32), "Splash")) {
				Application.LoadLevel(GameScene.Splash.ToString());
			}
			if (GUI.Button(new Rect (8, 88, 80, 32), "Mainmenu")) {
				Application.LoadLevel(GameScene.Mainmenu.ToString());
			}
			if (GUI.Button(new Rect (8, 152, 80, 32), "Level Int.")) {
				ctx.GameLogic.currentLevelCounter = -1;
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.internal.path"); 
				Application.LoadLevel(GameScene.Level.ToString());
			}
			if (GUI.Button(new Rect (8, 200, 32, 32), "-")) {
				// Example: on level 3 the counter becomes 1, and LevelLogic's increment loads
				// level 2. On level 0 it becomes -2, then -1, which wraps to the last file.
				ctx.GameLogic.currentLevelCounter -= 2;
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.internal.path"); 
				Application.LoadLevel(GameScene.Level.ToString());
			}
			if (GUI.Button(new Rect (56, 200, 32, 32), "+")) {
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.internal.path"); 
				Application.LoadLevel(GameScene.Level.ToString());
			}
			// Same as the internal buttons, but levels are read from the level.external.path
			// directory.
			if (GUI.Button(new Rect (8, 264, 80, 32), "Level Ext.")) {
				ctx.GameLogic.currentLevelCounter = -1;
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.external.path"); 
				Application.LoadLevel(GameScene.Level.ToString());
			}
			if (GUI.Button(new Rect (8, 312, 32, 32), "-")) {
				ctx.GameLogic.currentLevelCounter -= 2;
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.external.path"); 
				Application.LoadLevel(GameScene.Level.ToString());
			}
			if (GUI.Button(new Rect (56, 312, 32, 32), "+")) {
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.external.path"); 
				Application.LoadLevel(GameScene.Level.ToString());
			}
			if (GUI.Button(new Rect (8, 376, 80, 32), "Finish")) {
				Application.LoadLevel(GameScene.Finish.ToString());
			}
			GUI.DragWindow (new Rect (0,0,10000,10000));
		}

		protected override void languageChanged()
		{

		}
	}
}
