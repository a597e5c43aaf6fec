/*
 * Player preferences saved as four lists of key-value pairs, one list per value type.
 */
using System.Collections.Generic;

public sealed class XBPlayerPrefsProfile
{
	public List<KeyValuePair<string, bool>> boolprefs;
	public List<KeyValuePair<string, string>> stringprefs;
	public List<KeyValuePair<string, int>> intprefs;
	public List<KeyValuePair<string, float>> floatprefs;
}
