using System;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The application's events, as the engine sends them.
	/// </summary>
	public class BridgeConstructorApplication : MonoBehaviour
	{
		public event Action<bool> ApplicationPauseEvent;

		void OnApplicationPause(bool isPaused)
		{
			if (ApplicationPauseEvent != null)
			{
				ApplicationPauseEvent(isPaused);
			}
		}
	}
}
