/*
 * Clicking this object opens the game service's leaderboard display.
 */
using UnityEngine;

public class rankingButton : MonoBehaviour {

	void OnMouseDown () {
		Ugs.Game.ShowLeaderboards();
	}
}
