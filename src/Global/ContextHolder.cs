/*
 * Container that Context keeps in a static field to share its three services across scenes.
 */
using UnityEngine;
using Generic;

namespace Global
{
	public class ContextHolder : ScriptableObject {
		public Configuration configuration;
		public GameLogic gameLogic;
		public Localizer localizer;
	}
}
