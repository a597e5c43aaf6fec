/*
 * A serialisable 2D point, used for bridge link end positions.
 */
namespace ProtoBuf.UnityDataTypes
{
	public sealed class float2
	{
		public float x;
		public float y;
	}
}
