/// <summary>
/// Index entry for a saved bridge: id, name and last write time in ticks.
/// </summary>
public sealed class SerializedBridgeSavegame
{
	public string id;
	public string name;
	public long lastWriteTimeTicks;
}
