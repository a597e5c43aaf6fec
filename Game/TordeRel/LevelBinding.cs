using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The level that the scene is, from its package and level index set in the scene.
	/// </summary>
	public class LevelBinding : MonoBehaviour, IBinding<Level>
	{
		public int levelPackageIndex;
		public int levelIndex;

		public Level Data
		{
			get { return new Level(new LevelPackage(levelPackageIndex), levelIndex); }
		}
	}
}
