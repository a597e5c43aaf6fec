/// <summary>
/// Air stunt that holds its duration twice: as an integer and as a float.
/// </summary>
public class AirTime : AirStunt {

    public int time;
    public float exactTime;
}
