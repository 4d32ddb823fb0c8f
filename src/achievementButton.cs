/*
 * Clicking this object opens the achievements list through Ugs.Game.
 */
using UnityEngine;

public class achievementButton : MonoBehaviour {

	void OnMouseDown () {

		Ugs.Game.ShowAchievements();
	}
}
