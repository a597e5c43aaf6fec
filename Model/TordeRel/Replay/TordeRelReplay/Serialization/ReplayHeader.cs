/*
 * Version tag of a saved replay; Undefined is the default zero value.
 */
namespace TordeRel.Replay.TordeRelReplay.Serialization
{
	public sealed class ReplayHeader
	{
		public Version version;

		public enum Version
		{
			Undefined,
			Initial
		}
	}
}
