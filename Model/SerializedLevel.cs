/*
 * One level's saved progress: score, collected unlock items, the passed flag, an autosave bridge,
 * and lists of saved bridges and replays.
 */
using System.Collections.Generic;

public sealed class SerializedLevel
{
	public string package;
	public string level;
	public int score;
	public int collectedUnlockItems;
	public bool isPassed;
	public SerializedBridgeSavegame autosaveSerializedBridgeSavegame;
	public List<SerializedBridgeSavegame> serializedBridgeSavegames;
	public List<SerializedReplaySavegame> serializedReplaySavegames;
}
