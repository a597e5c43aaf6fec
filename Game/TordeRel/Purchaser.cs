using System.Collections;

namespace TordeRel
{
	/// <summary>
	/// The purchase service of the scene: keeps the last error the store reported and tells its
	/// observers when it changes.
	/// </summary>
	public class Purchaser : InitializationBehaviour
	{
		public string error { get; private set; }

		protected override IEnumerable AwakeEx()
		{
			yield return base.AwakeEx();
			InAppStore.InAppStore.Failed += OnFailed;
		}

		protected override void OnDestroyEx()
		{
			InAppStore.InAppStore.Failed -= OnFailed;
			base.OnDestroyEx();
		}

		void OnFailed(string storeError)
		{
			error = storeError;
			SetChanged();
		}
	}
}
