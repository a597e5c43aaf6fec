/// <summary>
/// Flip subtype that adds nothing; only its type sets it apart from Backflip.
/// </summary>
public class Frontflip : Flip {
}
