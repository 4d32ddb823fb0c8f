/*
 * Clicking applies this object's quality index, saves it to PlayerPrefs, plays a sound and
 * refreshes the options controller's transparency.
 */
using UnityEngine;

public class setQuality : MonoBehaviour {

	public int Quality;

	void OnMouseDown () {
		// Indices 0 to 2 return early when that level is already active, so no sound plays; any
		// other index is always applied.
		switch (this.Quality)
		{
			case 0:
				if (QualitySettings.currentLevel == QualityLevel.Fastest) {
					return;
				}
				break;
			case 1:
			if (QualitySettings.currentLevel == QualityLevel.Fast) {
					return;
				}
				break;
			case 2:
				if (QualitySettings.currentLevel == QualityLevel.Simple) {
					return;
				}
				break;
		}

		QualitySettings.SetQualityLevel(this.Quality);
		PlayerPrefs.SetInt("qualityLevel", QualitySettings.GetQualityLevel());
		AudioSource audioSource = GetComponent<AudioSource>();
		audioSource.Play();

		GameObject masterController = GameObject.Find("MasterController");
		OptionsMasterController optsController = masterController.GetComponent<OptionsMasterController>();
		optsController.setTransparency();
	}
}
