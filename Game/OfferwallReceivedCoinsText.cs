/*
 * Supplies an offerwall's received coin count, converted with ToString, as the replacement string
 * for localized token text.
 */
using TordeRel;
using TordeRel.AdProvider;

public class OfferwallReceivedCoinsText : TokenReplacingLocalizedText<Offerwall>
{
    protected override void GetValueString(Offerwall offerwall, out string serviceString)
    {
        serviceString = offerwall.receivedCoins.ToString();
    }
}
