/*
 * Base for IMGUI components. Start finds the Context, subscribes to the Localizer's event and
 * calls languageChanged once, so subclasses begin with the current language. OnDestroy
 * unsubscribes. Events from any sender other than a Localizer are logged as errors.
 */
using UnityEngine;

namespace Global
{
	public abstract partial class BaseGUI : MonoBehaviour
	{
		protected Context ctx;

		protected virtual void Start()
		{
			GameObject gameObject = GameObject.Find ("GameController");
			ctx = gameObject.GetComponent<Context> ();
			ctx.Localizer.eventHandler+=new System.EventHandler(HandleLocalizerEvent);
			languageChanged ();
		}

		protected virtual void OnGUI()
		{
			GUI.backgroundColor = backgroundColor;
		}

		
		public	void HandleLocalizerEvent(object sender,System.EventArgs args) {
			if(sender!=null&&sender.GetType()== typeof(Generic.Localizer)) {
				languageChanged();
			}else {
				Debug.LogError ("Unknown event from '" + sender + "' with args '" + args + "'");
			}
		}
		
		protected virtual void OnDestroy() {
			ctx.Localizer.eventHandler-=HandleLocalizerEvent;
		}

		protected abstract void languageChanged();
	
		protected Color backgroundColor=new Color32(254,254,254,255);
	}
}
