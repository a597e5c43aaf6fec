/*
 * Shows or hides the renderers of objects tagged HideInSimulation as the level state machine
 * changes state. Entering Build shows them, and entering Simulate or Drive hides them. The
 * callbacks are registered only after the state machine service is obtained. OnDestroyEx removes
 * both callbacks so the machine keeps no reference to this component.
 */
using TordeRel;
using UnityEngine;

public class EditModeObjectVisibility : InitializationBehaviour
{
	private LevelStateMachine levelStateMachine;

	protected override System.Collections.IEnumerable AwakeEx()
	{
		// levelStateMachine stays null until this wait finishes, so no registration can happen
		// earlier.
		yield return WaitAll(base.AwakeEx(), GetService(out levelStateMachine));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.StartBuild, LevelState.Build, Show, 0));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.Simulate, LevelState.Build, Show, 0));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.Drive, LevelState.Build, Show, 0));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.LevelFinish, LevelState.Build, Show, 0));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.Build, LevelState.Simulate, Hide, 5));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.StartDrive, LevelState.Drive, Hide, 5));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.Build, LevelState.Drive, Hide, 5));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.Drive, LevelState.Drive, Hide, 5));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.Replay, LevelState.Drive, Hide, 5));

		levelStateMachine.Add(new LevelStateMachineTransitionAction(
			LevelState.LevelFinish, LevelState.Drive, Hide, 5));
	}

	protected override void OnDestroyEx()
	{
		// This is null when the component is destroyed before AwakeEx obtained the service, and in
		// that case nothing was registered.
		if (levelStateMachine != null)
		{
			levelStateMachine.Remove(Show);
			levelStateMachine.Remove(Hide);
		}

		base.OnDestroyEx();
	}

	private void Show()
	{
		DisplayEditModeObjects(true);
	}

	private void Hide()
	{
		DisplayEditModeObjects(false);
	}

	private void DisplayEditModeObjects(bool isVisible)
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("HideInSimulation"))
		{
			// Each tagged object must carry a Renderer, or this line dereferences null.
			go.GetComponent<Renderer>().enabled = isVisible;
		}
	}
}
