using UnityEngine;

namespace Global 
{
	public abstract class BaseGUI : MonoBehaviour 
	{
		protected Context ctx;
		protected abstract void languageChanged();
		
		[HideInInspector]
		public string currentLanguage;
		
		protected int buttonWidth = 128;
		protected int buttonHeigth = 48;
		protected int borderDistance = 16;
		protected int guiScreenWidth;
		protected int guiScreenHeight;
		
		protected virtual void Start () 
		{
			// Get Context
			GameObject gameObject = GameObject.Find("GameController");
			ctx = gameObject.GetComponent<Context>();
		}
		
		protected virtual void OnGUI()
		{
			
		}
	}
}
