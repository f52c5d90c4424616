/*
 * Draws the main menu with immediate-mode GUI: two large buttons that reset the level counter,
 * take a level path from configuration and load the level scene, plus Quit, About and Manual
 * buttons and a draggable options window. Start checks that every skin is assigned and then finds
 * the Context on the GameController object. The options window writes the chosen input names and
 * sound flags into the shared game logic, where the level's player controllers read them when they
 * start.
 */
using System;
using UnityEngine;
using Global;

namespace Mainmenu 
{
	public class MainGUI : MonoBehaviour 
	{
		public GUISkin menuStartButtonSkin;
		public GUISkin menuSmallButtonSkin;
		public GUISkin menuAboutBoxSkin;
		public GUISkin menuAboutLabelSkin;
		public GUISkin menuWindowSkin;
		public GUISkin menuWindowExitSkin;
		public GUISkin menuOptionsWindowSkin;
		
		private bool showAboutIs = false;
		private bool showManualIs = false;
		
		/// <summary>
		/// Margin in pixels between the screen edges and the corner buttons and boxes.
		/// </summary>
		private int borderDistance = 16;
		
		private int startButtonWidth = 552;
		private int startButtonHeigth = 104;
		
		private int smallButtonWidth = 200;
		private int smallButtonHeigth = 48;
		
		private int aboutBoxHeigth = 256;
		
		private int aboutLabelWidth = 200;
		private int aboutLabelHeigth = 64;
		
		/// <summary>
		/// Kept across frames because GUI.Window returns the dragged position, which OnGUI stores
		/// back.
		/// </summary>
		private Rect optionsWindowRect;
		private int optionsWindowHeight = 104;
		private int optionsWindowWidth = 504;
		
		/// <summary>
		/// Per-player input choice; the toggles in optionsWindow keep keyboard and gamepad mutually
		/// exclusive.
		/// </summary>
		public bool isKeyboardP1 = true;
		public bool isGamepadP1 = false;
		public bool isKeyboardP2 = true;
		public bool isGamepadP2 = false;
		private int optionsControlToggleHeight = 24;
		private int optionsControlToggleWidth = 112;
		
		private int optionsSoundToggleHeight = 24;
		private int optionsSoundToggleWidth = 168;
		
		/// <summary>
		/// These names are handed to the game logic and then looked up by Input.GetAxisRaw and
		/// Input.GetButton in the player controller.
		/// </summary>
		private string keyHorizontalP1Name = "KeyHorizontalP1";
		private string keyJumpP1Name = "KeyJumpP1";
		private string joyHorizontalP1Name = "JoyHorizontalP1";
		private string joyJumpP1Name = "JoyJumpP1";
		
		private string keyHorizontalP2Name = "KeyHorizontalP2";
		private string keyJumpP2Name = "KeyJumpP2";
		private string joyHorizontalP2Name = "JoyHorizontalP2";
		private string joyJumpP2Name = "JoyJumpP2";
		
		Context ctx;
			
		void Start () 
		{
			// Each check logs and returns before ctx is fetched, so everything that reads ctx
			// relies on all seven skins being assigned.
			if(menuSmallButtonSkin == null)
			{
				Debug.LogError("Please assign a menuSmallButtonSkin in the inspector!");
				return;
			}
	
			if(menuStartButtonSkin == null)
			{
				Debug.LogError("Please assign a menuStartButtonSkin in the inspector!");
				return;
			}
	
			if(menuAboutBoxSkin == null)
			{
				Debug.LogError("Please assign a menuAboutBoxSkin in the inspector!");
				return;
			}
			
			if(menuAboutLabelSkin == null)
			{
				Debug.LogError("Please assign a menuAboutLabelSkin in the inspector!");
				return;
			}
			
			if(menuWindowSkin == null)
			{
				Debug.LogError("Please assign a menuWindowSkin in the inspector!");
				return;
			}
			
			if(menuWindowExitSkin == null)
			{
				Debug.LogError("Please assign a menuWindowExitSkin in the inspector!");
				return;
			}
			
			if(menuOptionsWindowSkin == null)
			{
				Debug.LogError("Please assign a menuOptionsWindowSkin in the inspector!");
				return;
			}
			
			// Get Context
			GameObject gameObject = GameObject.Find("GameController");
			// The GameController object must carry a Context, which holds the game logic and
			// configuration read below.
			ctx = gameObject.GetComponent<Context>();
			
			// Set current level
			ctx.GameLogic.currentLevel = "Mainmenu";
			
			// Place the options window, which the user may drag from there
			optionsWindowRect = new Rect(Screen.width/2 - optionsWindowWidth/2, Screen.height - optionsWindowHeight - borderDistance, optionsWindowWidth, optionsWindowHeight);
		}
		
		void OnGUI()
		{
			// Play Game
			GUI.skin = menuStartButtonSkin;
			// Buttons are centred horizontally; with height 104 the Play button's top is 260 px
			// above the screen centre and the UGC button's 104 px above, leaving a 52 px gap
			// between them.
			if ( GUI.Button( new Rect( Screen.width/2 - startButtonWidth/2, Screen.height/2 - startButtonHeigth*5/2, startButtonWidth, startButtonHeigth), "Play the game"))
			{
				// Reset level counter
				ctx.GameLogic.currentLevelCounter = -1;
				
				// Set path
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.internal.path"); 
				
				// Load first level
				Application.LoadLevel(GameScene.Level.ToString());
			}
			
			// UGC Levels
			if ( GUI.Button( new Rect( Screen.width/2 - startButtonWidth/2, Screen.height/2 - startButtonHeigth*2/2, startButtonWidth, startButtonHeigth), "UGC Levels"))
			{
				// Reset level counter
				ctx.GameLogic.currentLevelCounter = -1;
				
				// Set path
				ctx.GameLogic.levelPath = ctx.Configuration.getValue("level.external.path"); 
				
				// Load first level
				Application.LoadLevel(GameScene.Level.ToString());
			}
			
			// Quit
			GUI.skin = menuSmallButtonSkin;
			// Quit sits in the bottom-right corner, inset by borderDistance on both axes.
			if ( GUI.Button( new Rect( Screen.width - smallButtonWidth - borderDistance, Screen.height - smallButtonHeigth - borderDistance,smallButtonWidth, smallButtonHeigth), "Quit"))
			{
				Application.Quit();
			}
			
			// About
			if ( GUI.Button( new Rect( borderDistance, Screen.height - smallButtonHeigth - borderDistance, smallButtonWidth, smallButtonHeigth), "About"))
			{
				// Each click flips visibility, and the box is drawn every frame until the next
				// click.
				if(showAboutIs == true)
				{
					showAboutIs = false;
				}
				else
				{
					showAboutIs = true;
				}
			}
			
			if(showAboutIs == true)
			{
				GUI.skin = menuAboutBoxSkin;
				// The box is 1.5 button widths wide and ends 4 px above the About button, and its
				// title shows the version from configuration; the label tops sit 192, 128 and 64
				// px above the box's bottom.
				GUI.Box(new Rect(borderDistance, Screen.height - smallButtonHeigth - borderDistance - 4 - aboutBoxHeigth, smallButtonWidth * 1.5f, aboutBoxHeigth), "Flatland " + ctx.Configuration.getValue("global.version"));
				
				GUI.skin = menuAboutLabelSkin;
				GUI.Label( new Rect( borderDistance, Screen.height - smallButtonHeigth - borderDistance - 4 - aboutBoxHeigth * 3/4, aboutLabelWidth * 1.5f, aboutLabelHeigth), "Jordan Fielding");
				GUI.Label( new Rect( borderDistance, Screen.height - smallButtonHeigth - borderDistance - 4 - aboutBoxHeigth * 2/4, aboutLabelWidth * 1.5f, aboutLabelHeigth), "Casey Morrow");
				GUI.Label( new Rect( borderDistance, Screen.height - smallButtonHeigth - borderDistance - 4 - aboutBoxHeigth * 1/4, aboutLabelWidth * 1.5f, aboutLabelHeigth), "Robin Hale");
			}
			
			// Manual
			GUI.skin = menuSmallButtonSkin;
			// Manual sits one button height plus 8 px above Quit.
			if ( GUI.Button( new Rect( Screen.width - smallButtonWidth - borderDistance, Screen.height - smallButtonHeigth - borderDistance - smallButtonHeigth - 8,smallButtonWidth, smallButtonHeigth), "Manual"))
			{
				if(showManualIs == true)
					showManualIs = false;
				else
					showManualIs = true;
			}
			
			if(showManualIs == true)
			{
				GUI.skin = menuAboutBoxSkin;
				// The box is 2*256+64 = 576 px tall; its top at Screen.height - 96 - 16 - 12 - 576
				// puts its bottom 4 px above the Manual button, and the label starts 32 px below
				// the box's top.
				GUI.Box(new Rect(Screen.width - borderDistance - 1.5f * smallButtonWidth, Screen.height - 2* smallButtonHeigth - borderDistance - 12 - 2* aboutBoxHeigth - 64, smallButtonWidth * 3/2, 2 * aboutBoxHeigth + 64), "Manual");
				
				GUI.skin = menuAboutLabelSkin;
				GUI.Label( new Rect( Screen.width - borderDistance - 1.5f * smallButtonWidth, Screen.height - 2* smallButtonHeigth - 32 - borderDistance - 12 - 2* aboutBoxHeigth, smallButtonWidth * 3/2, 2 * aboutBoxHeigth + 32), "Springy, Rocky and Woody have been friends as long as they can remember. They live day by day, happily fulfilling their tasks as worktools on a desk. One day, Rocky and Springy wake up to find their friend Woody gone. Frantically, they search the desk for their friend, but no matter what, they can't find him. After many hours of discussion, they decide to search for Woody outside their home, and leave the desk. Uncertain of what might be coming, they start their epic journey. "  + Environment.NewLine + Environment.NewLine + "User Manual: " + Environment.NewLine + "Walk = Controlsticks or A/D and LEFT/RIGHT" + Environment.NewLine + "Jump = Fire or W and UP");
			}
			
			// Options
			GUI.skin = menuOptionsWindowSkin;
			// Assigning the returned rect back keeps the user's drag; id 1 identifies this window
			// to GUI.Window.
			optionsWindowRect = GUI.Window(1, optionsWindowRect, optionsWindow, string.Empty);
		}
		
	    /// <summary>
	    /// Runs inside the window on each GUI pass, so its coordinates are relative to the window's
	    /// corner.
	    /// </summary>
	    void optionsWindow(int windowID)
		{
	        GUI.Label(new Rect(16, 4, 120, 36), "Player 1");
			GUI.Label(new Rect(152 , 4, 120, 36), "Player 2");
			
			// Control Options - Player 1
			isKeyboardP1 = GUI.Toggle(new Rect(10, 40, optionsControlToggleWidth, optionsControlToggleHeight), !isGamepadP1, "Keyboard");
			isGamepadP1 = GUI.Toggle(new Rect(10, 72, optionsControlToggleWidth, optionsControlToggleHeight), !isKeyboardP1, "Gamepad");
			
			// The names are written on every pass, not only on change, so the choice in place when
			// the level starts is what PlayerController reads.
			if(isKeyboardP1)
			{
				ctx.GameLogic.horizontalP1Name = keyHorizontalP1Name;
				ctx.GameLogic.jumpP1Name = keyJumpP1Name;
			}
			else
			{
				ctx.GameLogic.horizontalP1Name = joyHorizontalP1Name;
				ctx.GameLogic.jumpP1Name = joyJumpP1Name;
			}
			
			// Control Options
			isKeyboardP2 = GUI.Toggle(new Rect(144, 40, optionsControlToggleWidth, optionsControlToggleHeight), !isGamepadP2, "Keyboard");
			isGamepadP2 = GUI.Toggle(new Rect(144, 72, optionsControlToggleWidth, optionsControlToggleHeight), !isKeyboardP2, "Gamepad");
			
			if(isKeyboardP2)
			{
				ctx.GameLogic.horizontalP2Name = keyHorizontalP2Name;
				ctx.GameLogic.jumpP2Name = keyJumpP2Name;
			}
			else
			{
				ctx.GameLogic.horizontalP2Name = joyHorizontalP2Name;
				ctx.GameLogic.jumpP2Name = joyJumpP2Name;
			}
			
			// Sound Options
			GUI.Label(new Rect(360, 4, 120, 36), "Sounds");     
			// The sound toggles read and write the game logic's flags directly, so their state
			// lives there and not in this component.
			ctx.GameLogic.isSFX = GUI.Toggle(new Rect(320, 40, optionsSoundToggleWidth, optionsSoundToggleHeight), ctx.GameLogic.isSFX, "SFX");
			ctx.GameLogic.isMusic = GUI.Toggle(new Rect(320, 72, optionsSoundToggleWidth, optionsSoundToggleHeight), ctx.GameLogic.isMusic, "Music");
			
			// Drag window
	        GUI.DragWindow(new Rect(0, 0, 10000, 10000));
	    }
	}
}
