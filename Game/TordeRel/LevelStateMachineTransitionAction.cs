using System;

namespace TordeRel
{
	/// <summary>
	/// An action that runs when the level goes from one state to another; lower orders run first.
	/// </summary>
	public class LevelStateMachineTransitionAction
	{
		public readonly LevelState from;
		public readonly LevelState to;
		public readonly Action action;
		public readonly int order;

		public LevelStateMachineTransitionAction(LevelState from, LevelState to, Action action, int order = 0)
		{
			this.from = from;
			this.to = to;
			this.action = action;
			this.order = order;
		}
	}
}
