/*
 * Index entry for a saved replay, with its score, scoring outcome and position bounds.
 */
using ProtoBuf.UnityDataTypes;

public sealed class SerializedReplaySavegame
{
	public string id;
	public string name;
	public long lastWriteTimeTicks;
	public ScoringResult scoringResult;
	public int score;
	public float3 positionMin;
	public float3 positionMax;
}
