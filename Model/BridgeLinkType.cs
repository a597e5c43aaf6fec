/// <summary>
/// Kinds of bridge link, stored in saves and in replay link colours.
/// </summary>
public enum BridgeLinkType
{
	Link,
	Border,
	BorderSignal,
	BorderWall
}
