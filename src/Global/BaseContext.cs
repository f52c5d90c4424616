/*
 * Abstract ScriptableObject base for shared services; init stores the owning Context so subclasses
 * can reach configuration, language and game state.
 */
using UnityEngine;
using Generic;

namespace Global
{
	/// <summary>
	/// Base Context is the base class to provide a 
	/// common functionality for all contexts, such
	/// as configuration and localization.
	/// </summary>
	public abstract class BaseContext : ScriptableObject
	{
		
		protected Context ctx;
		
		public virtual void init(Context context) {
			this.ctx=context;
		}
		
		
	}
}
