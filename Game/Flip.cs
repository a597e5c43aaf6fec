/// <summary>
/// Air stunt that is the base for Backflip and Frontflip and adds no fields.
/// </summary>
public class Flip : AirStunt {

}
