/// <summary>
/// Root of every stunt type here; each subclass inherits the integer score.
/// </summary>
public class Stunt {
    public int score;
}
