/*
 * Draws the current logo centred at the top, 16 pixels down, and a second logo 92 pixels from the
 * right and 16 from the bottom. languageChanged always sets currentLogo to gameLogo.
 */
using UnityEngine;

namespace Global
{
	public class LogoGUI : BaseGUI
	{
		public Texture gameLogo;
		public Texture ctLogo;

		private Texture currentLogo;

		protected override void OnGUI()
		{
			base.OnGUI ();
			if (gameLogo == null || ctLogo == null) {
				Debug.LogError("Please assign all textures on the inspector");
				return;
			}
			GUI.DrawTexture (new Rect (Screen.width/2-currentLogo.width/2, borderDistance, currentLogo.width, currentLogo.height), currentLogo);
			GUI.DrawTexture (new Rect (Screen.width-ctLogo.width-92, Screen.height-ctLogo.height-borderDistance, ctLogo.width, ctLogo.height), ctLogo);
		}

		protected override void languageChanged()
		{
			currentLogo = gameLogo;
		}

	}
}
