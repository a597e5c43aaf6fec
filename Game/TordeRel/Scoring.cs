using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace TordeRel
{
	/// <summary>
	/// The score of the current drive run: the sum of the stunts performed since it started.
	/// </summary>
	public class Scoring : InitializationBehaviour
	{
		readonly List<Stunt> stunts = new List<Stunt>();
		DriveModeRun driveModeRun;

		public int totalScore
		{
			get { return stunts.Sum(stunt => stunt.score); }
		}

		protected override IEnumerable AwakeEx()
		{
			yield return WaitAll(base.AwakeEx(), GetService(out driveModeRun));

			driveModeRun.Started += stunts.Clear;
		}

		/// <summary>
		/// Counts a stunt that the vehicle performed in this run.
		/// </summary>
		public void Add(Stunt stunt)
		{
			stunts.Add(stunt);
		}
	}
}
