/*
 * Base for scene logic. Start finds the Context on the GameController and loads the saved
 * global.runtime. Every Update adds frame time to it and writes it back. On quit it stores the
 * sound and music flags and saves the configuration.
 */
using UnityEngine;

namespace Global
{
	public class BaseLogic : MonoBehaviour
	{
		protected Context ctx;
		protected float runtime;

		protected virtual void Start()
		{
			GameObject gameObject = GameObject.Find ("GameController");
			ctx = gameObject.GetComponent<Context> ();
			runtime = ctx.Configuration.getValueAsFloat("global.runtime");
		}

		protected virtual void Update(){
			runtime += Time.deltaTime;
			ctx.Configuration.setValue ("global.runtime", runtime.ToString());
		}

		protected virtual void OnApplicationQuit() {
			ctx.Configuration.setValue ("global.sfx", ctx.GameLogic.isSFX ? "1" : "0");
			ctx.Configuration.setValue ("global.music", ctx.GameLogic.isMusic ? "1" : "0");
			ctx.Configuration.save ();
		}

	}
}
