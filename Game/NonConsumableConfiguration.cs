/*
 * Builds one non-consumable purchase from the current CSV row by reading its id and its price in
 * cents. premiumUpgradeName is a public constant id string.
 */
using CsvHelper;

public class NonConsumableConfiguration
{
    public const string premiumUpgradeName = "PremiumUpgrade";

    public readonly string id;
    public RealMoney cost;

    public NonConsumableConfiguration(CsvReader csvReader)
    {
        CsvHelper.CsvHelpers.SafeTryGetField(csvReader, nameof(id), ref id);
        
        int costInCents;
        CsvHelper.CsvHelpers.SafeTryGetField(csvReader, nameof(cost), out costInCents);
        // The cents become a float value, so 1000 cents gives 10 and the label "D 10".
        float costValue = costInCents / 100.0f;
        string sign = "D";
        string costString = sign + " " + costValue;
        cost = new RealMoney(costValue, costString, sign);
    }
}
