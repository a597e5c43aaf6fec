/*
 * A serialisable 3D point, used for a replay save's position bounds.
 */
namespace ProtoBuf.UnityDataTypes
{
	public sealed class float3
	{
		public float x;
		public float y;
		public float z;
	}
}
