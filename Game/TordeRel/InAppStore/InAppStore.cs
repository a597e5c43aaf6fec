using System;
using AppStore;

namespace TordeRel.InAppStore
{
	/// <summary>
	/// The game's in-app purchases over the platform's store.
	/// </summary>
	public static class InAppStore
	{
		/// <summary>
		/// Raised with the store's message when a store request fails.
		/// </summary>
		public static event Action<string> Failed;

		/// <summary>
		/// Asks the store to restore the player's earlier purchases.
		/// </summary>
		public static void RestoreTransactions()
		{
			Store.RestoreTransactions(error => Failed?.Invoke(error));
		}
	}
}
