using System.Collections;

namespace TordeRel.AdProvider
{
	/// <summary>
	/// The offer-wall service of the scene: counts the coins its rewards bring, and tells its
	/// observers each time coins arrive.
	/// </summary>
	public class Offerwall : InitializationBehaviour
	{
		public int receivedCoins { get; private set; }

		protected override IEnumerable AwakeEx()
		{
			yield return base.AwakeEx();
			AdProvider.OfferwallCoinsReceived += OnCoinsReceived;
		}

		protected override void OnDestroyEx()
		{
			AdProvider.OfferwallCoinsReceived -= OnCoinsReceived;
			base.OnDestroyEx();
		}

		void OnCoinsReceived(int coins)
		{
			receivedCoins += coins;
			SetChanged();
		}
	}
}
