namespace TordeRel
{
	/// <summary>
	/// A level: its index within its level package.
	/// </summary>
	public class Level
	{
		public readonly LevelPackage levelPackage;
		public readonly int index;

		public Level(LevelPackage levelPackage, int index)
		{
			this.levelPackage = levelPackage;
			this.index = index;
		}
	}
}
