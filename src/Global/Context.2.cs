using UnityEngine;

namespace Global 
{
	public class Context : MonoBehaviour 
	{
		private static bool isCreated = false;
		public bool reset;
		
		public Configuration Configuration;
		public GameLogic GameLogic;
		public SoundManager SoundManager;
			
		private void Start () 
		{
			if(isCreated == true)
			{
				DestroyImmediate(this);
				return;
			}
			
			isCreated = true;
			
			if(reset == true)
			{	
				// Delete PlayerPrefs
				PlayerPrefs.DeleteKey("isSFX");
				PlayerPrefs.DeleteKey("isMusic");
				PlayerPrefs.DeleteKey("audioSFX");
				PlayerPrefs.DeleteKey("audioMusic");
			}
			
			// Created sinlgeton
			GameLogic = new GameLogic();
			GameLogic.state = GameState.Splash;
			GameLogic.elapsedTime = 0.0f;
			GameLogic.tries = 0;
			GameLogic.currentLevelCounter = -1;
			GameLogic.currentLevel = "Splash";
			GameLogic.levelPath = Application.dataPath + "/Levels";
			
			// Created sinlgeton
			Configuration = new Configuration();
			Configuration.language = "en_GB";
			
			// Created sinlgeton
			SoundManager = new SoundManager();
			SoundManager.isSFX = PlayerPrefs.GetString("isSFX") == "True" ? true : false;
			SoundManager.isMusic = PlayerPrefs.GetString("isMusic") == "True" ? true : false;
			SoundManager.audioSFX = PlayerPrefs.GetFloat("audioSFX") < 0.0f ? 1 : PlayerPrefs.GetFloat("audioSFX");
			SoundManager.audioMusic = PlayerPrefs.GetFloat("audioMusic") < 0.0f ? 1 : PlayerPrefs.GetFloat("audioMusic");
			
			DontDestroyOnLoad(this);
		}
		
		private void Update()
		{
			if(Input.GetKey(KeyCode.Escape) )
		    {
		        if(GameLogic.currentLevel != GameScene.Mainmenu.ToString()
				&& GameLogic.currentLevel != GameScene.Splash.ToString())
				{
					// Load Mainmenu
			        Application.LoadLevel(GameScene.Mainmenu.ToString());
				}
		    }
		}
		
		private void OnDestroy()
		{
			isCreated = false;
		}
	}
}
