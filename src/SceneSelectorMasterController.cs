/*
 * Fills the scene selector's back, upgrades and title labels with localized text once at startup,
 * finding each TextMesh by the name of its GameObject.
 */
using UnityEngine;

public class SceneSelectorMasterController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		this.updateTexts ();
	}



	/// <summary>
	/// Each named object must exist and carry a TextMesh; the screen title sits under the
	/// SummaryTitle object but takes the SceneSelectorTitle string.
	/// </summary>
	void updateTexts(){

		GameObject GoBackTitle = GameObject.Find ("BackTitle");
		TextMesh BackTitle = GoBackTitle.GetComponent<TextMesh> ();
		BackTitle.text =  language.getString ("backButton");

		GameObject GoUpgradesTitle = GameObject.Find ("UpgradesTitle");
		TextMesh UpgradesTitle = GoUpgradesTitle.GetComponent<TextMesh> ();
		UpgradesTitle.text =  language.getString ("upgradesButton");


		GameObject GoSceneTitle = GameObject.Find ("SummaryTitle");
		TextMesh SceneSelectorTitle = GoSceneTitle.GetComponent<TextMesh> ();
		SceneSelectorTitle.text =  language.getString ("SceneSelectorTitle");

	}
}
