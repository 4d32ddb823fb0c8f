/*
 * On a click, hands SceneToLoad to the LoadingObject's loadLevel. When requireFull is set and the
 * ad-free key is missing, it opens GetFull instead.
 */
using UnityEngine;

public class buttonScene : MonoBehaviour {

public string SceneToLoad;
public bool requireFull = false;

	// Use this for initialization
	void Start () {
	}
	
	void OnMouseDown() {
	if (!requireFull || PlayerPrefs.HasKey("complete_adfree")) {
	GameObject gameManager = GameObject.Find ("LoadingObject");
		gameManager.SendMessage ("loadLevel",SceneToLoad);
	} else {
	Application.LoadLevel("GetFull");
	}
	}
	

}
