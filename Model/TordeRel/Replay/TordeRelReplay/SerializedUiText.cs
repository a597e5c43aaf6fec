/*
 * Keyframes of a UI text's string over the replay.
 */
using System.Collections.Generic;

namespace TordeRel.Replay.TordeRelReplay
{
	public sealed class SerializedUiText
	{
		public List<StringKeyframe> textKeyframes;
	}
}
