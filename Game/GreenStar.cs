/// <summary>
/// Stunt subtype directly under Stunt rather than AirStunt, with only the inherited score.
/// </summary>
public class GreenStar : Stunt {
}
