/*
 * Holds the current language. Setting it raises eventHandler with the Localizer as sender, so every
 * BaseGUI runs its languageChanged.
 */
using UnityEngine;
using Global;

namespace Generic
{
	public class Localizer : BaseContext
	{
		public event System.EventHandler eventHandler;

		private SystemLanguage currentLanguage;
		public SystemLanguage CurrentLanguage {
			get { return currentLanguage; }
			set {
				currentLanguage = value;
				if (eventHandler != null) {
					eventHandler (this, System.EventArgs.Empty);
				}
			}
		}
	}
}
