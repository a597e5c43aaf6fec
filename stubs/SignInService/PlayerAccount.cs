// Plain stand-in for the gamers network sign-in service behind the game's GamersNetwork: the player
// starts signed in; its screens are not drawn but printed and recorded, and signing out is kept.
using System;
using System.Collections.Generic;

namespace SignInService
{
    public static class PlayerAccount
    {
        public static bool isSignedIn { get; private set; } = true;

        /// <summary>The service screens shown so far, e.g. "achievements", "leaderboard all".</summary>
        public static readonly List<string> shown = new List<string>();

        public static void ShowAchievements()
        {
            Show("achievements");
        }

        /// <summary>The leaderboard with this id; null shows all of them.</summary>
        public static void ShowLeaderboard(string id)
        {
            Show("leaderboard " + (id ?? "all"));
        }

        public static void SignOut()
        {
            Console.WriteLine("Sign-in service: signed out");
            isSignedIn = false;
        }

        /// <summary>Host only: signed in, nothing shown.</summary>
        public static void Reset()
        {
            isSignedIn = true;
            shown.Clear();
        }

        static void Show(string screen)
        {
            Console.WriteLine("Sign-in service: " + screen);
            shown.Add(screen);
        }
    }
}
