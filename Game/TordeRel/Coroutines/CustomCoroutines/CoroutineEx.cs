using UnityEngine;

namespace TordeRel.Coroutines.CustomCoroutines
{
	/// <summary>
	/// Handle to a coroutine that InitializationBehaviour.StartCoroutine started.
	/// </summary>
	public class CoroutineEx
	{
		readonly MonoBehaviour owner;
		readonly Coroutine coroutine;

		public CoroutineEx(MonoBehaviour owner, Coroutine coroutine)
		{
			this.owner = owner;
			this.coroutine = coroutine;
		}

		public void Stop()
		{
			owner.StopCoroutine(coroutine);
		}
	}
}
