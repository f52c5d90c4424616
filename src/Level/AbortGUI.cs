/*
 * Draws an Abort button in the bottom-right corner that returns to the main menu scene. The button
 * is 200 by 48 pixels, inset 16 from the right and bottom edges, so on a 1024x768 screen it starts
 * at (808, 704).
 */
using UnityEngine;

namespace Level
{
	public class AbortGUI : MonoBehaviour
	{
		public GUISkin menuSmallButtonSkin;

		private int smallButtonWidth = 200;
		private int smallButtonHeigth = 48;
		private int smallButtonBorderDistance = 16;

		// Use this for initialization
		void Start ()
		{
			if (menuSmallButtonSkin == null)
			{
				Debug.LogError("Please assign a menuSmallButtonSkin in the inspector!");
				return;
			}
		}

		void Update()
		{
		}
	
		void OnGUI()
		{
			GUI.skin = menuSmallButtonSkin;
			if (GUI.Button (new Rect (Screen.width - smallButtonWidth - smallButtonBorderDistance, Screen.height - smallButtonHeigth - smallButtonBorderDistance, smallButtonWidth, smallButtonHeigth), "Abort")) {
				Application.LoadLevel(Global.GameScene.Mainmenu.ToString());
			}
		}

	}
}
