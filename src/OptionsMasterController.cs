using UnityEngine;

/// <summary>
/// Labels the options screen in the player's language and dims the buttons of the language and
/// quality not in use.
/// </summary>
public class OptionsMasterController : MonoBehaviour {

	void Start () {
		this.UpdateTexts ();
		this.setTransparency ();
	}

	public void UpdateTexts () {
		GameObject.Find ("OptionsTitle").GetComponent<TextMesh> ().text = language.getString ("OptionsTitle");
		GameObject.Find ("LanguageTitle").GetComponent<TextMesh> ().text = language.getString ("LanguageTitle");
		GameObject.Find ("QualityTitle").GetComponent<TextMesh> ().text = language.getString ("QualityTitle");
		GameObject.Find ("BackTitle").GetComponent<TextMesh> ().text = language.getString ("backButton");
	}

	/// <summary>
	/// Full alpha for the current language and quality level, half alpha for the others.
	/// </summary>
	public void setTransparency () {
		foreach (setLanguage button in FindObjectsOfType (typeof(setLanguage))) {
			setAlpha (button, button.Language == language.currLanguage);
		}
		foreach (setQuality button in FindObjectsOfType (typeof(setQuality))) {
			setAlpha (button, button.Quality == QualitySettings.GetQualityLevel ());
		}
	}

	void setAlpha (Component button, bool current) {
		Color color = button.renderer.material.color;
		color.a = current ? 1f : 0.5f;
		button.renderer.material.color = color;
	}
}
