/*
 * Fills the post-run summary screen from values saved in PlayerPrefs. Start loads the stored
 * experience total and then calls updateTexts once. updateTexts sets the localized captions, then
 * shows the last run's kills, headshots and level, the points each earns through calculatePoints,
 * their sum, and the lifetime figures. The best-level figure is chosen by the LevelName held in a
 * loadingScript component. Every label is found by GameObject name, so the scene must contain each
 * named object with a TextMesh.
 */
using UnityEngine;

public class SummaryMasterController : MonoBehaviour {
	/// <summary>
	/// Stored experience total read in Start and shown as-is in TotalEXP; it is separate from the
	/// per-run sum that updateTexts builds.
	/// </summary>
	public int expAmmount;
	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt gives 0 when the key was never saved, so a first run shows 0 here.
		this.expAmmount = PlayerPrefs.GetInt("expAmmount");
		this.updateTexts ();
	}


	
	public void updateTexts () {
		// Running sum of the three per-run point values; it is only displayed and is not written
		// to PlayerPrefs here.
		int expCount=0;

		// GameObject.Find returns null when no active object has the name, so a missing label
		// stops this method at GetComponent and every later label keeps its scene text.
		GameObject titleTotal= GameObject.Find ("TotalEXP");
		TextMesh totalTitle = titleTotal.GetComponent<TextMesh> ();
		totalTitle.text = this.expAmmount.ToString ();

		GameObject local_summary_title  = GameObject.Find ("SummaryTitle");
		TextMesh local_summary_title_mesh = local_summary_title.GetComponent<TextMesh> ();
		local_summary_title_mesh.text = language.getString ("SummaryTitle");

		GameObject backTitle  = GameObject.Find ("BackTitle");
		TextMesh backTitleMesh = backTitle.GetComponent<TextMesh> ();
		backTitleMesh.text = language.getString ("backButton");


		GameObject upgradesTitle  = GameObject.Find ("UpgradesTitle");
		TextMesh upgradesTitleMesh = upgradesTitle.GetComponent<TextMesh> ();
		upgradesTitleMesh.text = language.getString ("upgradesButton");


		GameObject playAgainTitle  = GameObject.Find ("PlayAgainTitle");
		TextMesh playAgainTitleMesh = playAgainTitle.GetComponent<TextMesh> ();
		playAgainTitleMesh.text = language.getString ("playAgainButton");


		GameObject ActionDetailsTitle  = GameObject.Find ("ActionDetailsTitle");
		TextMesh ActionDetailsTitleMesh = ActionDetailsTitle.GetComponent<TextMesh> ();
		ActionDetailsTitleMesh.text = language.getString ("ActionDetailsTitle");

		GameObject GlobalDetailsTitle  = GameObject.Find ("GlobalDetailsTitle");
		TextMesh GlobalDetailsTitleMesh = GlobalDetailsTitle.GetComponent<TextMesh> ();
		GlobalDetailsTitleMesh.text = language.getString ("GlobalDetailsTitle");



		GameObject KillsTitle = GameObject.Find ("KillsTitle");
		TextMesh KillsTitleMesh = KillsTitle.GetComponent<TextMesh> ();
		KillsTitleMesh.text = language.getString ("KillsTitle");


		GameObject HeadShotsTitle = GameObject.Find ("HeadShotsTitle");
		TextMesh HeadShotsTitleMesh = HeadShotsTitle.GetComponent<TextMesh> ();
		HeadShotsTitleMesh.text = language.getString ("HeadShotsTitle");


		GameObject LevelTitle = GameObject.Find ("LevelTitle");
		TextMesh LevelTitleMesh = LevelTitle.GetComponent<TextMesh> ();
		LevelTitleMesh.text = language.getString ("LevelTitle");

		GameObject TotalTitle = GameObject.Find ("TotalTitle");
		TextMesh TotalTitleMesh = TotalTitle.GetComponent<TextMesh> ();
		TotalTitleMesh.text = language.getString ("TotalTitle");

		// The global captions reuse the per-run Kills and HeadShots strings, while the level and
		// total captions use their own keys.
		GameObject GlobalKillsTitle = GameObject.Find ("GlobalKillsTitle");
		TextMesh GlobalKillsTitleMesh = GlobalKillsTitle.GetComponent<TextMesh> ();
		GlobalKillsTitleMesh.text = language.getString ("KillsTitle");

		GameObject GlobalHeadShotsTitle = GameObject.Find ("GlobalHeadShotsTitle");
		TextMesh GlobalHeadShotsTitleMesh = GlobalHeadShotsTitle.GetComponent<TextMesh> ();
		GlobalHeadShotsTitleMesh.text = language.getString ("HeadShotsTitle");

		GameObject GlobalLevelTitle = GameObject.Find ("GlobalLevelTitle");
		TextMesh GlobalLevelTitleMesh = GlobalLevelTitle.GetComponent<TextMesh> ();
		GlobalLevelTitleMesh.text = language.getString ("SceneMaxLevelTitle");

		GameObject GlobalTotalTitle = GameObject.Find ("GlobalTotalTitle");
		TextMesh GlobalTotalTitleMesh = GlobalTotalTitle.GetComponent<TextMesh> ();
		GlobalTotalTitleMesh.text = language.getString ("TotalExpTitle");





		GameObject NumKills = GameObject.Find ("KillsValue");
		TextMesh NumKillsValue = NumKills.GetComponent<TextMesh> ();
		// The per-run values come from lastKills, lastHeadShots and lastLevel, and each key is
		// read again when its points are computed.
		NumKillsValue.text = PlayerPrefs.GetInt ("lastKills").ToString ();


		GameObject KillsPointsObj = GameObject.Find ("KillsPoints");
		TextMesh KillsPointsObjTxt = KillsPointsObj.GetComponent<TextMesh> ();
		// The plus sign marks earned points; the next line computes the same product again to add
		// it to the sum.
		KillsPointsObjTxt.text = "+"+this.calculatePoints ("Kills", PlayerPrefs.GetInt ("lastKills")).ToString ();
		expCount += this.calculatePoints ("Kills", PlayerPrefs.GetInt ("lastKills"));

		GameObject NumHeadShots = GameObject.Find ("HeadShotsValue");
		TextMesh NumHeadShotsValue = NumHeadShots.GetComponent<TextMesh> ();
		NumHeadShotsValue.text = PlayerPrefs.GetInt ("lastHeadShots").ToString ();

		GameObject HeadShotsPointsObj = GameObject.Find ("HeadShotsPoints");
		TextMesh HeadShotsPointsObjTxt = HeadShotsPointsObj.GetComponent<TextMesh> ();
		HeadShotsPointsObjTxt.text = "+"+this.calculatePoints ("HeadShots", PlayerPrefs.GetInt ("lastHeadShots")).ToString ();
		expCount += this.calculatePoints ("HeadShots", PlayerPrefs.GetInt ("lastHeadShots"));


		GameObject NumLevel = GameObject.Find ("LevelValue");
		TextMesh NumLevelValue = NumLevel.GetComponent<TextMesh> ();
		NumLevelValue.text = PlayerPrefs.GetInt ("lastLevel").ToString ();

		GameObject LevelPointsObj = GameObject.Find ("LevelPoints");
		TextMesh LevelPointsObjTxt = LevelPointsObj.GetComponent<TextMesh> ();
		LevelPointsObjTxt.text = "+"+this.calculatePoints ("Level", PlayerPrefs.GetInt ("lastLevel")).ToString ();
		expCount += this.calculatePoints ("Level", PlayerPrefs.GetInt ("lastLevel"));



		// Example: 3 kills, 2 headshots and level 4 give +15, +4 and +20, so this shows +39.
		GameObject TotalPointsObj = GameObject.Find ("TotalPoints");
		TextMesh TotalPointsObjTxt = TotalPointsObj.GetComponent<TextMesh> ();
		TotalPointsObjTxt.text = "+"+ expCount.ToString ();




		// Global Points
		GameObject GlobalKillsPointsObj = GameObject.Find ("GlobalKillsPoints");
		TextMesh GlobalKillsPointsObjTxt = GlobalKillsPointsObj.GetComponent<TextMesh> ();
		// Lifetime figures are shown as stored, without calculatePoints; the empty-string prefix
		// only builds the string.
		GlobalKillsPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("GlobalKills").ToString ();

		GameObject GlobalHeadShotsPointsObj = GameObject.Find ("GlobalHeadShotsPoints");
		TextMesh GlobalHeadShotsPointsObjTxt = GlobalHeadShotsPointsObj.GetComponent<TextMesh> ();
		GlobalHeadShotsPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("GlobalHeadShots").ToString ();

		GameObject GlobalLevelPointsObj = GameObject.Find ("GlobalLevelPoints");
		TextMesh GlobalLevelPointsObjTxt = GlobalLevelPointsObj.GetComponent<TextMesh> ();


		// LevelName from the loadingScript on LoadingObject selects which per-scene best-level key
		// is shown below.
		GameObject loadObj= GameObject.Find ("LoadingObject");
		loadingScript load = loadObj.GetComponent<loadingScript>();

		string levelNameString = load.LevelName;
		// A null name, or any name other than Level1 to Level4, leaves the GlobalLevelPoints text
		// as it was set in the scene.
		if (levelNameString != null) {
			switch (levelNameString)
			{
			case "Level1":
				GlobalLevelPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("scene1MaxLevel").ToString ();
				break;
			case "Level2":
				GlobalLevelPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("scene2MaxLevel").ToString ();
				break;
			case "Level3":
				GlobalLevelPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("scene3MaxLevel").ToString ();
				break;
			case "Level4":
				GlobalLevelPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("scene4MaxLevel").ToString ();
				break;
			}
		}

		GameObject GlobalTotalPointsObj = GameObject.Find ("GlobalTotalPoints");
		TextMesh GlobalTotalPointsObjTxt = GlobalTotalPointsObj.GetComponent<TextMesh> ();
		// The lifetime total is read from its own key and is not derived from the figures above.
		GlobalTotalPointsObjTxt.text = ""+ PlayerPrefs.GetInt ("GlobalTotalPoints").ToString ();

	}



	/// <summary>
	/// Turns a count into points by type: each kill and each level is worth 5, each headshot 2, and
	/// an unknown type gives 0.
	/// </summary>
	int calculatePoints(string type, int valor){
		int ammount=0;
		switch (type) {
		case "Kills": 	ammount = valor * 5;break;
		case "HeadShots": 	ammount = valor * 2;break;
		case "Level": 	ammount = valor * 5;break;
		}
		return ammount;
	}
}
