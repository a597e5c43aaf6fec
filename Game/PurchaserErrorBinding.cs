/*
 * Takes a Purchaser's error string as this binding's data.
 */
using TordeRel;

public class PurchaserErrorBinding : ServiceToBinding<Purchaser, string>
{
    protected override string GetData(Purchaser source)
    {
        return source.error;
    }
}
