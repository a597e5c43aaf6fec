/*
 * Draws a "Pin Joints" toggle in Build state, only while the cheat GUI is visible, and stores the
 * choice in the static BridgeJoint.pinAllJoints.
 */
using TordeRel;
using UnityEngine;

public class JointsPinner : InitializationBehaviour
{
	private bool isVisible
	{
		get
		{
			// This reads levelStateMachine, so it needs the service obtained in AwakeEx.
			return levelStateMachine.state == LevelState.Build;
		}
	}

	private LevelStateMachine levelStateMachine;

	protected override System.Collections.IEnumerable AwakeEx()
	{
		yield return WaitAll(base.AwakeEx(), GetService(out levelStateMachine));
	}

	void OnGUI()
	{
		if (!Cheat.Instance.isGuiVisible)
			return;

		if (!isVisible)
			return;
		
		float factor = StuntsScreen.GetXFactor();
		// The toggle sits at three quarters of the screen width on the top edge, and its width
		// grows with the screen factor.
		BridgeJoint.pinAllJoints = GUI.Toggle (new Rect (Screen.width * 0.75f, 0, 200 * factor, 40), BridgeJoint.pinAllJoints, "Pin Joints");
	}
}
