/*
 * Creates the shared Configuration, Localizer and GameLogic on the first Awake and keeps them in a
 * static ContextHolder. Every later Context, in any scene, reuses those same instances, so their
 * state survives scene loads. The creation order matters: GameLogic.init reads this component's
 * Configuration and Localizer properties, so both must already be set.
 */
using UnityEngine;
using Generic;

namespace Global
{
	/// <summary>
	/// This class defines the context, which provides access
	/// to a configuration and the current language.
	/// 
	/// </summary>
	public partial class Context: MonoBehaviour
	{

		public static string CONFIG_FILEPATH;
		private static ContextHolder ctx;

		public Configuration Configuration{ get; private set;}
		public GameLogic GameLogic{ get; private set;}
		public Generic.Localizer Localizer{ get; private set;}

		void Awake ()
		{
			// The static holder outlives scene changes, so this branch runs only once per process.
			if (ctx == null) {
				CONFIG_FILEPATH = "config.csv";

				
				//Create Context Holder
				ctx = (ContextHolder)ScriptableObject.CreateInstance (typeof(ContextHolder));
				
				//Create Configuration
				ctx.configuration = (Configuration)ScriptableObject.CreateInstance (typeof(Configuration));
				ctx.configuration.init (this);
				Configuration = ctx.configuration;
				
				//Create Localizer
				ctx.localizer = (Generic.Localizer)ScriptableObject.CreateInstance (typeof(Generic.Localizer));
				ctx.localizer.init (this);
				Localizer = ctx.localizer;
				
				//Create GameLogic
				ctx.gameLogic = (GameLogic)ScriptableObject.CreateInstance (typeof(GameLogic));
				ctx.gameLogic.init (this);
				this.GameLogic = ctx.gameLogic;

			} else {
				//Access Configuration
				Configuration = ctx.configuration;
				
				//Access GameLogic
				this.GameLogic = ctx.gameLogic;
				
				//Access Localizer
				Localizer = ctx.localizer;

			}

		}


	}

}
