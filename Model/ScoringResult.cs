/// <summary>
/// Outcome of scoring a replay: pending, success or fail.
/// </summary>
public enum ScoringResult
{
	ScorePending,
	ScoreSuccess,
	ScoreFail
}
