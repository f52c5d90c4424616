/*
 * Fades the splash texture's alpha from 1 to 0 over the configured duration while counting elapsed
 * time in the shared game logic, and loads the main menu once that time reaches the duration.
 */
using UnityEngine;
using System.Collections;
using Global;

namespace Splash 
{
	public class SplashGUI : BaseGUI
	{
		public GUITexture splash;
		
		private float splashDuration;
		
		protected override void Start()
		{
			base.Start();
			
			// Set timer for duration of the splash scene
			ctx.GameLogic.elapsedTime = 0.0f;
			
			// Read configuration
			splashDuration = ctx.Configuration.getValueAsFloat("splash.duration");
			
			// Start fading
			StartCoroutine(fade(1.0f, 0.0f, splashDuration));
			
			// Set current level
			ctx.GameLogic.currentLevel = "Splash";
		}
		
		protected override void OnGUI()
		{
			base.OnGUI();
			
			if (!splash) {
	            Debug.LogError ("Please assign a splash texture on the inspector");
				return;
			}
		}
		
		void Update()
		{
			ctx.GameLogic.elapsedTime += Time.deltaTime;
			
			if(ctx.GameLogic.elapsedTime >= splashDuration) 
			{
				// Load mainmenu
				Application.LoadLevel(GameScene.Mainmenu.ToString());
			}
		}
		
		protected override void languageChanged() {
		}
		
		private IEnumerator fade(float startLevel, float endLevel, float duration)
		{
			// With a duration of 2, speed is 0.5, so t reaches 1 after about two seconds of
			// frames; the loop stops before t reaches 1, so the last alpha it sets stays just
			// above 0.
			float speed = 1.0f/duration;
			
			for(float t = 0.0f; t < 1.0f; t += Time.deltaTime * speed)
			{
				Color currentColor = splash.color;
				currentColor.a = Mathf.Lerp(startLevel, endLevel, t);
				splash.color = currentColor;
				yield return null;
			}
		}
	}
}
