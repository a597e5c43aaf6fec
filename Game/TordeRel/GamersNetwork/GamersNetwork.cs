using SignInService;

namespace TordeRel.GamersNetwork
{
	/// <summary>
	/// The game's screens and account on the platform's gamers network.
	/// </summary>
	public static class GamersNetwork
	{
		public static void ShowAchievements()
		{
			PlayerAccount.ShowAchievements();
		}

		public static void Logout()
		{
			PlayerAccount.SignOut();
		}

		/// <summary>
		/// Shows the leaderboard with this id; null shows all of them.
		/// </summary>
		public static void ShowLeaderboard(string id)
		{
			PlayerAccount.ShowLeaderboard(id);
		}
	}
}
