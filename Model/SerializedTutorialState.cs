/// <summary>
/// Whether the tutorial of the level with this id is finished.
/// </summary>
public sealed class SerializedTutorialState
{
	public string levelId;
	public bool isTutorialFinished;
}
