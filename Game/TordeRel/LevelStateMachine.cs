using System;
using System.Collections.Generic;
using System.Linq;

namespace TordeRel
{
	/// <summary>
	/// The level's state. A state change runs the actions registered for that pair of states.
	/// </summary>
	public class LevelStateMachine : InitializationBehaviour
	{
		readonly List<LevelStateMachineTransitionAction> transitionActions = new List<LevelStateMachineTransitionAction>();

		public LevelState state { get; private set; }

		public void Add(LevelStateMachineTransitionAction transitionAction)
		{
			transitionActions.Add(transitionAction);
		}

		/// <summary>
		/// Takes off every transition registered with this action.
		/// </summary>
		public void Remove(Action action)
		{
			transitionActions.RemoveAll(transitionAction => transitionAction.action == action);
		}

		/// <summary>
		/// Moves the level into a state, then runs the actions of that transition, lowest order first
		/// (in the order they were added when equal).
		/// </summary>
		public void ChangeState(LevelState newState)
		{
			LevelState oldState = state;
			state = newState;
			var actions = transitionActions
				.Where(transitionAction => transitionAction.from == oldState && transitionAction.to == newState)
				.OrderBy(transitionAction => transitionAction.order)
				.ToList();
			foreach (var transitionAction in actions)
				transitionAction.action();
			SetChanged();
		}
	}
}
