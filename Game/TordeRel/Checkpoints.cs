using System.Collections.Generic;
using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The checkpoints of the level: the scene's Checkpoint components.
	/// </summary>
	public class Checkpoints : MonoBehaviour
	{
		public IEnumerable<Checkpoint> GetCheckpoints()
		{
			return FindObjectsOfType<Checkpoint>();
		}
	}
}
