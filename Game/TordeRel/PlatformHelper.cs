using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// Maps the engine's runtime platforms, players and editors alike, to the platforms the game
	/// tells apart.
	/// </summary>
	public static class PlatformHelper
	{
		public enum Platform
		{
			IOS,
			Android,
			Windows,
			OSX,
			Linux,
			WebGL
		}

		public static Platform GetPlatform(RuntimePlatform runtimePlatform)
		{
			switch (runtimePlatform)
			{
				case RuntimePlatform.IPhonePlayer: return Platform.IOS;
				case RuntimePlatform.Android: return Platform.Android;
				case RuntimePlatform.WindowsPlayer:
				case RuntimePlatform.WindowsEditor: return Platform.Windows;
				case RuntimePlatform.OSXPlayer:
				case RuntimePlatform.OSXEditor: return Platform.OSX;
				case RuntimePlatform.WebGLPlayer: return Platform.WebGL;
				default: return Platform.Linux;
			}
		}
	}
}
