namespace TordeRel
{
	/// <summary>
	/// The camera mover of replays: the plain mover.
	/// </summary>
	public class ReplayCameraMover : CameraMover
	{
	}
}
