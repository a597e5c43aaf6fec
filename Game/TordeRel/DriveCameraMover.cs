namespace TordeRel
{
	/// <summary>
	/// The camera mover of the drive phase: the plain mover.
	/// </summary>
	public class DriveCameraMover : CameraMover
	{
	}
}
