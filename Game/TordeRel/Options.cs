using TordeRel.PlayerPreferences;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The player's options, kept in PlayerPrefs.
	/// </summary>
	public class Options : MonoBehaviour
	{
		public readonly Bool isAutomaticVideoRecordingEnabled = new Bool("AutomaticVideoRecording", true);
	}
}
