/*
 * Holds fields shared by BaseGUI's partial parts: the current language and default button, border
 * and screen sizes.
 */
using UnityEngine;

namespace Global 
{
	public abstract partial class BaseGUI : MonoBehaviour 
	{
		[HideInInspector]
		public string currentLanguage;
		
		protected int buttonWidth = 128;
		protected int buttonHeigth = 48;
		protected int borderDistance = 16;
		protected int guiScreenWidth;
		protected int guiScreenHeight;
	}
}
