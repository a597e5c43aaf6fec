namespace TordeRel.WrappedSystemIO
{
	/// <summary>
	/// The calls of System.IO.File that the game makes, in one place.
	/// </summary>
	public static class File
	{
		public static byte[] ReadAllBytes(string path)
		{
			return System.IO.File.ReadAllBytes(path);
		}
	}
}
