/*
 * Clicking switches to this object's language, plays its sound and has the options controller
 * refresh texts and transparency.
 */
using UnityEngine;

public class setLanguage : MonoBehaviour {
	public string Language;

	void OnMouseDown () {
		// Clicking the already active language does nothing.
		if (language.currLanguage != this.Language) {
			language.setLanguage(this.Language);
			AudioSource audioSource = GetComponent<AudioSource>();
			audioSource.Play();

			GameObject masterController = GameObject.Find("MasterController");
			OptionsMasterController optsController = masterController.GetComponent<OptionsMasterController>();
			optsController.UpdateTexts();
			optsController.setTransparency();
		}
	}
}
