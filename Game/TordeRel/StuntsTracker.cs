using System.Collections.Generic;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Reports what the player does to the analytics service.
	/// </summary>
	public class StuntsTracker : MonoBehaviour
	{
		public void TrackVideoUploadCompleted(Level level)
		{
			Analytics.LogEvent("VideoUploadCompleted", new Dictionary<string, object>
			{
				{"Level", level.levelPackage.index + "-" + level.index}
			});
		}
	}
}
