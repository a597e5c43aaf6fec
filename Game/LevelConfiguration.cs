/*
 * Turns CSV rows into immutable configuration objects for levels, level packages, tutorial steps
 * and vehicles. Each constructor reads whatever record the passed CsvReader is currently on and
 * fills every field by column name through CsvHelpers.SafeTryGetField. The caller therefore
 * advances the reader and builds one object per row. Fields are readonly, so they can be passed by
 * ref or out only inside these constructors and stay fixed afterwards.
 */
using CsvHelper;

public class LevelConfiguration
{
	public readonly string id;
	public readonly string package;
	public readonly string scene;
	public readonly string vehicle;

	public readonly bool hasWood;
	public readonly bool hasSteel;
	public readonly bool hasCable;

	public readonly int budget;
	public readonly int requiredScore;
	public readonly int requiredGreenStars;
	public readonly int requiredFlips;
	public readonly int unlockItems;

	public readonly bool resetTutorialWhenUnfinished;
	public readonly bool onlyDriving;
	public readonly bool airControl;

	/// <summary>
	/// Strings and bools go by ref, so any field the helper leaves unwritten keeps its default of
	/// null or false. Ints go by out, which the language requires the helper to assign on every
	/// path.
	/// </summary>
	public LevelConfiguration (CsvReader csvReader)
	{
		CsvHelpers.SafeTryGetField (csvReader, "Id", ref this.id);
		CsvHelpers.SafeTryGetField (csvReader, "Package", ref this.package);
		CsvHelpers.SafeTryGetField (csvReader, "Scene", ref this.scene);
		CsvHelpers.SafeTryGetField (csvReader, "Vehicle", ref this.vehicle);

		CsvHelpers.SafeTryGetField (csvReader, "Wood", ref this.hasWood);
		CsvHelpers.SafeTryGetField (csvReader, "Steel", ref this.hasSteel);
		CsvHelpers.SafeTryGetField (csvReader, "Cable", ref this.hasCable);

		CsvHelpers.SafeTryGetField (csvReader, "Budget", out this.budget);
		CsvHelpers.SafeTryGetField(csvReader, "RequiredScore", out this.requiredScore);
		CsvHelpers.SafeTryGetField(csvReader, "RequiredGreenStars", out this.requiredGreenStars);
		CsvHelpers.SafeTryGetField(csvReader, "RequiredFlips", out this.requiredFlips);
		// The column read here is the singular UnlockItem, stored in unlockItems.
		CsvHelpers.SafeTryGetField(csvReader, "UnlockItem", out this.unlockItems);

		CsvHelpers.SafeTryGetField(csvReader, "ResetTutorialWhenUnfinished", ref this.resetTutorialWhenUnfinished);
		CsvHelpers.SafeTryGetField(csvReader, "OnlyDriving", ref this.onlyDriving);
		CsvHelpers.SafeTryGetField(csvReader, "AirControl", ref this.airControl);
	}
}

public class LevelPackageConfiguration 
{
	public readonly string id;
	public readonly int requiredUnlockItems;
	public readonly int requiredScore;
	public readonly int cost;

	/// <summary>
	/// Only id goes by ref; the three ints use out, so the helper always assigns them.
	/// </summary>
	public LevelPackageConfiguration (CsvReader csvReader)
	{
		CsvHelpers.SafeTryGetField (csvReader, "Id", ref this.id);
		CsvHelpers.SafeTryGetField (csvReader, "RequiredUnlockItems", out this.requiredUnlockItems);
		CsvHelpers.SafeTryGetField (csvReader, "RequiredScore", out this.requiredScore);
		CsvHelpers.SafeTryGetField (csvReader, "Cost", out this.cost);
	}
}

public class TutorialStepConfiguration
{
	public readonly string label;
	public readonly string action;
	public readonly string parameters;
	public readonly string message;
	public readonly string localizationKey;
	public readonly string triggerEvent;
	public readonly string finishEvents;
	public readonly string highlight;

	public TutorialStepConfiguration(CsvReader csvReader)
	{
		CsvHelpers.SafeTryGetField (csvReader, "Label", ref this.label);
		CsvHelpers.SafeTryGetField (csvReader, "Action", ref this.action);
		CsvHelpers.SafeTryGetField (csvReader, "Parameters", ref this.parameters);
		CsvHelpers.SafeTryGetField (csvReader, "Message", ref this.message);
		// The key comes from the Localization column, not a column named after the field.
		CsvHelpers.SafeTryGetField (csvReader, "Localization", ref this.localizationKey);
		CsvHelpers.SafeTryGetField (csvReader, "TriggerEvent", ref this.triggerEvent);
		// The FinishEventsAndGotos column is stored as one raw string; nothing here splits or
		// parses it.
		CsvHelpers.SafeTryGetField (csvReader, "FinishEventsAndGotos", ref this.finishEvents);
		CsvHelpers.SafeTryGetField (csvReader, "Highlight", ref this.highlight);
	}
}

public class VehicleConfiguration
{
	public readonly string id;
	public readonly string localizationKey;

	/// <summary>
	/// Both fields go by ref, so a column the helper does not write leaves null.
	/// </summary>
	public VehicleConfiguration(CsvReader csvReader)
	{
		CsvHelpers.SafeTryGetField (csvReader, "Id", ref this.id);
		CsvHelpers.SafeTryGetField (csvReader, "Localization", ref this.localizationKey);
	}
}
