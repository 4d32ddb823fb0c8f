// Stand-in for the Play Games plug-in (Ugs), not rebuilt: there is no Google account on this
// machine. Signing in and out sets the state; the rest logs what was asked.
using System.Collections.Generic;
using UnityEngine;

namespace Ugs {

	public static class Client {
		public static bool IsConnected { get; private set; }

		public static void Connect () {
			Debug.Log("Play Games: no account on this machine, not signed in");
		}

		public static void SignIn () {
			IsConnected = true;
			Debug.Log("Play Games: signed in");
		}

		public static void SignOut () {
			IsConnected = false;
			Debug.Log("Play Games: signed out");
		}
	}

	public static class Game {
		public static readonly List<string> Unlocked = new List<string>();

		public static void ShowLeaderboards () {
			Debug.Log("Play Games: leaderboards shown");
		}

		public static void ShowAchievements () {
			Debug.Log("Play Games: achievements shown");
		}

		public static void UnlockAchievement (string id) {
			Unlocked.Add(id);
			Debug.Log("Play Games: achievement unlocked " + id);
		}
	}
}
