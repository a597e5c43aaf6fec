namespace CsvHelper
{
	/// <summary>
	/// Reads one named column of the current row, leaving the target as it was when the column is
	/// missing or its text does not convert.
	/// </summary>
	public static class CsvHelpers
	{
		public static void SafeTryGetField(CsvReader csvReader, string field, ref string value)
		{
			string read;
			if (csvReader.TryGetField(field, out read))
				value = read;
		}

		public static void SafeTryGetField(CsvReader csvReader, string field, ref bool value)
		{
			bool read;
			if (csvReader.TryGetField(field, out read))
				value = read;
		}

		/// <summary>
		/// An out target has no earlier value to keep: a missing or bad column gives 0, the value of
		/// a fresh field.
		/// </summary>
		public static void SafeTryGetField(CsvReader csvReader, string field, out int value)
		{
			csvReader.TryGetField(field, out value);
		}
	}
}
