/// <summary>
/// Flip subtype with no members of its own beyond the inherited score.
/// </summary>
public class Backflip : Flip {
}
