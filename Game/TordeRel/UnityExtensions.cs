namespace TordeRel
{
	public static class UnityExtensions
	{
		/// <summary>Every platform but the phones and tablets has a mouse.</summary>
		public static bool IsPlatformWithMouse()
		{
			return !DeviceInput.IsPlatformWithTouchInput();
		}
	}
}
