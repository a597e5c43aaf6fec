using UnityEngine;

namespace TordeRel.PlayerPreferences
{
	/// <summary>
	/// A bool preference kept in PlayerPrefs under its key.
	/// </summary>
	public class Bool
	{
		readonly string key;
		readonly bool defaultValue;

		public Bool(string key, bool defaultValue)
		{
			this.key = key;
			this.defaultValue = defaultValue;
		}

		public bool value
		{
			get { return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0; }
		}
	}
}
