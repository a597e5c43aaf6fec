using System;
using System.Collections;

namespace TordeRel
{
	/// <summary>
	/// The drive run: one starts each time the level enters Drive, from any state, Drive included.
	/// </summary>
	public class DriveModeRun : InitializationBehaviour
	{
		LevelStateMachine levelStateMachine;

		public event Action Started;

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(base.AwakeEx(), GetService(out levelStateMachine));

			foreach (LevelState state in Enum.GetValues(typeof(LevelState)))
			{
				levelStateMachine.Add(new LevelStateMachineTransitionAction(state, LevelState.Drive, OnDriveEntered));
			}
		}

		void OnDriveEntered()
		{
			if (Started != null)
			{
				Started();
			}
		}
	}
}
