using UnityEngine;

public class loadStarter : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Asks the persistent loader to load the level name it stored before.
	GameObject gameManager = GameObject.Find ("LoadingObject");
		gameManager.SendMessage("LoadStart");

	}

	
	// Update is called once per frame
	void Update () {
	
	}
}
