/*
 * Returns to the main menu scene when Escape is pressed.
 */
using UnityEngine;

namespace Global 
{
	public partial class Context : MonoBehaviour 
	{
		private void Update()
		{
			if(Input.GetKey(KeyCode.Escape) )
		    {
		        // GetKey stays true each frame while held, so skipping menu and splash avoids
		        // repeated reloads.
		        if(GameLogic.currentLevel != GameScene.Mainmenu.ToString()
				&& GameLogic.currentLevel != GameScene.Splash.ToString())
				{
					// Load Mainmenu
			        Application.LoadLevel(GameScene.Mainmenu.ToString());
				}
		    }
		}
	}
}
