/*
 * On a click, asks the MasterController object's upgrade controller to apply upgradeType when
 * saved experience covers its cost, and otherwise plays this object's sound.
 */
using UnityEngine;

public class UpgradeButton : MonoBehaviour {

public string upgradeType;

	// Use this for initialization
	void Start () {
	
	}
	
void OnMouseDown() {
	GameObject gameManager = GameObject.Find ("MasterController");
	upgradesMasterController masterController = gameManager.GetComponent<upgradesMasterController>();
	
	// Experience equal to the cost is enough to buy.
	if (masterController.expAmmount >= masterController.getUpgradeCost (upgradeType)){
		masterController.upgrade (upgradeType);
	} else {
	AudioSource audio = this.GetComponent<AudioSource>();
	audio.Play ();
	}
}

}
