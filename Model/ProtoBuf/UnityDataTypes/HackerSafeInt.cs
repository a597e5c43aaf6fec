/*
 * Three ints, i1, i2 and checksum, in which the profile keeps coins, purchases and flags.
 */
namespace ProtoBuf.UnityDataTypes
{
	public sealed class HackerSafeInt
	{
		public int i1;
		public int i2;
		public int checksum;
	}
}
