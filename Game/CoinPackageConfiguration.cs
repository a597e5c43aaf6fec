/*
 * Builds one coin package from the current CSV row by reading its id, its price in cents and its
 * coin count.
 */
using CsvHelper;

public class CoinPackageConfiguration
{
    public readonly string id;
    public RealMoney cost;
    public int coins;

    public CoinPackageConfiguration(CsvReader csvReader)
    {
        CsvHelper.CsvHelpers.SafeTryGetField(csvReader, nameof(id), ref id);
        
        int costInCents;
        CsvHelper.CsvHelpers.SafeTryGetField(csvReader, nameof(cost), out costInCents);
        // Dividing by 100 gives a float value, so 250 cents becomes 2.5 and the label becomes "D
        // 2.5".
        float costValue = costInCents / 100.0f;
        string sign = "D";
        string costString = sign + " " + costValue;
        cost = new RealMoney(costValue, costString, sign);

        CsvHelper.CsvHelpers.SafeTryGetField(csvReader, nameof(coins), out coins);
    }
}
