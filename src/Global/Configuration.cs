/*
 * Reads the file at Context.CONFIG_FILEPATH, one key,value pair a line split at the first comma,
 * and writes every pair back to the same file in its order on save. Values are read and written
 * with the current culture, as BaseLogic stores them.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Global
{
	public class Configuration : BaseContext
	{
		private List<string> keys = new List<string> ();
		private Dictionary<string, string> values = new Dictionary<string, string> ();

		public override void init(Context context)
		{
			base.init (context);
			foreach (string line in File.ReadAllLines (Context.CONFIG_FILEPATH)) {
				int comma = line.IndexOf (',');
				if (comma >= 0) {
					setValue (line.Substring (0, comma), line.Substring (comma + 1));
				}
			}
		}

		/// <summary>
		/// Returns null for a key the file lacks.
		/// </summary>
		public string getValue(string key) {
			string value;
			return values.TryGetValue (key, out value) ? value : null;
		}

		public float getValueAsFloat(string key) {
			return float.Parse (getValue (key));
		}

		public bool getValueAsBool(string key) {
			return getValue (key) == "1";
		}

		public SystemLanguage getValueAsLanguage(string key) {
			return (SystemLanguage)System.Enum.Parse (typeof(SystemLanguage), getValue (key));
		}

		public void setValue(string key, string value) {
			if (!values.ContainsKey (key)) {
				keys.Add (key);
			}
			values [key] = value;
		}

		public void save() {
			List<string> lines = new List<string> ();
			foreach (string key in keys) {
				lines.Add (key + "," + values [key]);
			}
			File.WriteAllLines (Context.CONFIG_FILEPATH, lines);
		}
	}
}
