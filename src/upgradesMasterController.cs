using UnityEngine;

/// <summary>
/// The upgrades screen: spends stored experience on upgrade levels, kept in PlayerPrefs as
/// TYPELevel, and shows them.
/// </summary>
public class upgradesMasterController : MonoBehaviour {
	public int expAmmount;

	public static readonly string[] types = { "maxLife", "healing", "aimSkill", "steadyHand", "slowMotion", "grenade" };

	void Start () {
		this.expAmmount = PlayerPrefs.GetInt ("expAmmount");
		this.updateTexts ();
	}

	/// <summary>
	/// 100 experience for each level the upgrade has now.
	/// </summary>
	public int getUpgradeCost (string type) {
		return 100 * PlayerPrefs.GetInt (type + "Level");
	}

	public void upgrade (string type) {
		this.expAmmount -= getUpgradeCost (type);
		PlayerPrefs.SetInt (type + "Level", PlayerPrefs.GetInt (type + "Level") + 1);
		PlayerPrefs.SetInt ("expAmmount", this.expAmmount);
		PlayerPrefs.Save ();
		this.updateTexts ();
	}

	void updateTexts () {
		GameObject.Find ("TotalEXP").GetComponent<TextMesh> ().text = this.expAmmount.ToString ();
		GameObject.Find ("UpgradesTitle").GetComponent<TextMesh> ().text = language.getString ("upgradesButton");
		GameObject.Find ("BackTitle").GetComponent<TextMesh> ().text = language.getString ("backButton");
		foreach (string type in types) {
			GameObject.Find (type + "Level").GetComponent<TextMesh> ().text = PlayerPrefs.GetInt (type + "Level").ToString ();
			GameObject.Find (type + "Cost").GetComponent<TextMesh> ().text = getUpgradeCost (type).ToString ();
		}
	}
}
