/// <summary>
/// Stunt subtype for airborne stunts; AirTime and Flip derive from it.
/// </summary>
public class AirStunt : Stunt {

}
