/*
 * Draws three flag buttons along the bottom of the screen and sets the shared Localizer language
 * when one is clicked. Before each button the tint is set to opaque yellow if that language is
 * current, or fully transparent otherwise, so only the active flag is highlighted.
 */
using UnityEngine;

namespace Global
{
	/// <summary>
	/// Flag Button containing the different buttons for language switch
	/// </summary>
	public class LocalizerGUI : BaseGUI
	{
		public Texture deFlag;
		public Texture frFlag;
		public Texture itFlag;
		public GUISkin flagSkin;

		/// <summary>
		/// Read once from the screen height when the component is created, so it ignores later
		/// resizes. With 42-pixel buttons this leaves 16 pixels below them; at 768 high the buttons
		/// span y 710 to 752.
		/// </summary>
		private int positionY = Screen.height-58;
		private Color selectedColor = Color.yellow;

		protected override void OnGUI()
		{
			base.OnGUI ();
			// Missing textures or skin skip all drawing and log an error again on every OnGUI
			// call.
			if (deFlag == null || frFlag == null || itFlag == null) {
				Debug.LogError("Please assign all textures on the inspector");
				return;
			}
			if(flagSkin == null) {
				Debug.LogError ("Please assign a flagSkin on the inspector");
				return;
			}
			GUI.skin = flagSkin;
			if(ctx.Localizer.CurrentLanguage == SystemLanguage.German) {
				selectedColor.a=1;
				GUI.backgroundColor = selectedColor;
			}else {
				selectedColor.a=0;
				GUI.backgroundColor = selectedColor;
			}
			if (GUI.Button(new Rect(92, positionY, 64, 42), deFlag))
			{
				ctx.Localizer.CurrentLanguage = SystemLanguage.German;
			}
			if(ctx.Localizer.CurrentLanguage == SystemLanguage.French) {
				selectedColor.a=1;
				GUI.backgroundColor = selectedColor;
			}else {
				selectedColor.a=0;
				GUI.backgroundColor = selectedColor;
			}
			if (GUI.Button(new Rect(172, positionY, 64, 42), frFlag))
			{
				ctx.Localizer.CurrentLanguage = SystemLanguage.French;
			}
			if(ctx.Localizer.CurrentLanguage == SystemLanguage.Italian) {
				selectedColor.a=1;
				GUI.backgroundColor = selectedColor;
			}else {
				selectedColor.a=0;
				GUI.backgroundColor = selectedColor;
			}
			if (GUI.Button(new Rect(248, positionY, 64, 42), itFlag))
			{
				ctx.Localizer.CurrentLanguage = SystemLanguage.Italian;
			}
		} 

		protected override void languageChanged()
		{

		}

	}
}
