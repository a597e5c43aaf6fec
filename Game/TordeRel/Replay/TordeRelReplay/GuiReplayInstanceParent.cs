using UnityEngine;

namespace TordeRel.Replay.TordeRelReplay
{
	/// <summary>
	/// Marks the GUI object under which the replay puts the GUI objects it creates.
	/// </summary>
	public class GuiReplayInstanceParent : MonoBehaviour
	{
	}
}
