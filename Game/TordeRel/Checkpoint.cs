using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// A checkpoint of the level's course.
	/// </summary>
	public class Checkpoint : MonoBehaviour
	{
	}
}
