using UnityEngine;

namespace TordeRel
{
	public static class DeviceInput
	{
		/// <summary>Phones and tablets take touch input.</summary>
		public static bool IsPlatformWithTouchInput()
		{
			return Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android;
		}
	}
}
