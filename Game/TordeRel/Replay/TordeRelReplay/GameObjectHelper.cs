namespace TordeRel.Replay.TordeRelReplay
{
	/// <summary>
	/// Names of the objects that the game creates while it runs.
	/// </summary>
	public static class GameObjectHelper
	{
		/// <summary>
		/// Brackets the name, telling the object apart from the scene's own: "[LevelReplayInstances]".
		/// </summary>
		public static string GetInstanceName(string name)
		{
			return "[" + name + "]";
		}
	}
}
