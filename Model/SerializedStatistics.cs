/*
 * Stunt and destruction counters saved with the profile, with air time kept as a TimeSpan.
 */
using System;

public sealed class SerializedStatistics
{
	public int flips;
	public int pickupDestructions;
	public int collectedGreenStars;
	public int destructionScore;
	public int redExplosiveBarrelsDestroyed;
	public TimeSpan airTime;
}
