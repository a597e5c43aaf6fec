namespace TordeRel
{
	/// <summary>
	/// The game's pause state; its observers hear when it changes.
	/// </summary>
	public class Pauser : InitializationBehaviour
	{
		bool _isPaused;

		public bool isPaused
		{
			get { return _isPaused; }
			set
			{
				if (_isPaused != value)
				{
					_isPaused = value;
					SetChanged();
				}
			}
		}
	}
}
