// Plain stand-in for the app store (in-app purchases) behind the game's InAppStore. It answers
// unpaid: the player owns no purchase, so a restore finds none and reports that as a failure.
using System;

namespace AppStore
{
    public static class Store
    {
        public const string nothingToRestore = "No purchases to restore";

        /// <summary>Restores the player's earlier purchases; there are none, so onFailed gets the store's message.</summary>
        public static void RestoreTransactions(Action<string> onFailed)
        {
            Console.WriteLine("App store: restore: " + nothingToRestore);
            onFailed(nothingToRestore);
        }
    }
}
