using TordeRel;

/// <summary>
/// the token is filled from the bound package's coin count
/// </summary>
public class CoinPackageCoinsText : TokenReplacingLocalizedText<IBinding<CoinPackageConfiguration>>
{
    protected override void GetValueString(IBinding<CoinPackageConfiguration> coinPackageConfigurationBinding, out string serviceString)
    {
        // we do not want to use the stuff present in the cost
        serviceString = coinPackageConfigurationBinding.Data.coins.ToString();
    }
}
