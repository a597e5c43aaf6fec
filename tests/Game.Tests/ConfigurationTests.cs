/*
 * Checks that each configuration class fills its fields from one CSV row, matched by header name.
 * A column that is missing or won't parse leaves the field's default. Costs given in whole cents
 * become a money value with a label and sign. Row sets a CsvHelper reader at the first data row,
 * the state the constructors expect.
 */
using System.Globalization;
using System.IO;
using CsvHelper;
using Xunit;

public class ConfigurationTests
{
    /// <summary>A reader on the row of this CSV text, its header read, as the loader leaves it.</summary>
    internal static CsvReader Row(string csv)
    {
        var reader = new CsvReader(new StringReader(csv), CultureInfo.InvariantCulture);
        // CsvHelper needs a Read before ReadHeader; the second Read moves onto the first data row,
        // and any later rows stay unread.
        reader.Read();
        reader.ReadHeader();
        reader.Read();
        return reader;
    }

    [Fact]
    public void EachConfigurationReadsItsColumnsAndCostsInCentsBecomeLabelledMoney()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; // the labels follow the culture
        var l = new LevelConfiguration(Row(
            "Id,Package,Scene,Vehicle,Wood,Steel,Cable,Budget,RequiredScore,RequiredGreenStars,RequiredFlips,UnlockItem,ResetTutorialWhenUnfinished,OnlyDriving,AirControl\n" +
            "L07,Beach,Beach07,Truck,true,false,true,12000,300,2,1,3,false,true,true\n"));
        // Fields follow the header columns one to one; the text 3 under UnlockItem arrives as the
        // int unlockItems.
        Assert.Equal(new object[] { "L07", "Beach", "Beach07", "Truck", true, false, true, 12000, 300, 2, 1, 3, false, true, true },
            new object[] { l.id, l.package, l.scene, l.vehicle, l.hasWood, l.hasSteel, l.hasCable, l.budget, l.requiredScore,
                l.requiredGreenStars, l.requiredFlips, l.unlockItems, l.resetTutorialWhenUnfinished, l.onlyDriving, l.airControl });

        var p = new LevelPackageConfiguration(Row("Id,RequiredUnlockItems,RequiredScore,Cost\nBeach,4,900,250"));
        Assert.Equal(new object[] { "Beach", 4, 900, 250 }, new object[] { p.id, p.requiredUnlockItems, p.requiredScore, p.cost });

        var t = new TutorialStepConfiguration(Row(
            "Label,Action,Parameters,Message,Localization,TriggerEvent,FinishEventsAndGotos,Highlight\n" +
            "start,Show,a;b,Build here,TUT_1,LevelLoaded,Built goto end,BuildButton"));
        Assert.Equal(new[] { "start", "Show", "a;b", "Build here", "TUT_1", "LevelLoaded", "Built goto end", "BuildButton" },
            new[] { t.label, t.action, t.parameters, t.message, t.localizationKey, t.triggerEvent, t.finishEvents, t.highlight });

        var v = new VehicleConfiguration(Row("Id,Localization\nTruck,VEHICLE_TRUCK"));
        Assert.Equal(new[] { "Truck", "VEHICLE_TRUCK" }, new[] { v.id, v.localizationKey });

        // These headers are lower case; the cost 199 cents gives value 1.99, label "D 1.99" and
        // sign "D".
        var c = new CoinPackageConfiguration(Row("id,cost,coins\ncoins_small,199,500"));
        Assert.Equal(new object[] { "coins_small", 1.99f, "D 1.99", "D", 500 },
            new object[] { c.id, c.cost.value, c.cost.text, c.cost.sign, c.coins });

        var n = new NonConsumableConfiguration(Row("id,cost\nPremiumUpgrade,499"));
        Assert.Equal(new object[] { "PremiumUpgrade", 4.99f, "D 4.99" }, new object[] { n.id, n.cost.value, n.cost.text });
    }

    [Fact]
    public void AMissingOrUnreadableColumnLeavesTheDefault()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var l = new LevelConfiguration(Row("Id,Budget,Wood\nL01,lots,maybe"));
        // Package is absent and stays null; "lots" and "maybe" fail to parse and leave 0 and
        // false, as the absent RequiredScore leaves 0.
        Assert.Equal(new object[] { "L01", null, 0, false, 0 }, new object[] { l.id, l.package, l.budget, l.hasWood, l.requiredScore });

        var c = new CoinPackageConfiguration(Row("id,coins\ncoins_small,many"));
        // A missing cost is 0 and its label "D 0" has no decimals.
        Assert.Equal(new object[] { 0f, "D 0", 0 }, new object[] { c.cost.value, c.cost.text, c.coins });
    }
}
