namespace TordeRel
{
	/// <summary>
	/// A package of levels, by its index.
	/// </summary>
	public class LevelPackage
	{
		public readonly int index;

		public LevelPackage(int index)
		{
			this.index = index;
		}
	}
}
