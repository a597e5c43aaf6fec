using UnityEngine;

namespace TordeRel
{
	/// <summary>
	/// The developer cheats; a key shows and hides their GUI.
	/// </summary>
	public class Cheat : MonoBehaviour
	{
		[SerializeField] KeyCode guiKey = KeyCode.C;

		public static Cheat Instance { get; private set; }

		public bool isGuiVisible { get; private set; }

		void Awake()
		{
			Instance = this;
		}

		void Update()
		{
			if (Input.GetKeyDown(guiKey))
			{
				isGuiVisible = !isGuiVisible;
			}
		}
	}
}
