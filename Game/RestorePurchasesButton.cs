/*
 * Button whose click handler asks the in-app store to restore transactions.
 */
using TordeRel;
using TordeRel.InAppStore;

public class RestorePurchasesButton : CSButton
{
    protected override void OnClicked()
    {
        InAppStore.RestoreTransactions();
    }
}
