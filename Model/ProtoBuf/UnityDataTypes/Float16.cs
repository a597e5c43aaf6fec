/*
 * Wraps one ushort; replay keyframes use this type for times and compact values.
 */
namespace ProtoBuf.UnityDataTypes
{
	public struct Float16
	{
		public ushort float16;
	}
}
