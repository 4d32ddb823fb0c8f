/*
 * Clicking returns to SceneSelector when the loading object's LevelName is empty, otherwise to the
 * summary scene.
 */
using UnityEngine;

public class upgradesBackButton : MonoBehaviour {
	
	void Start () {
	
	}
	
	void OnMouseDown () {
		GameObject loading = GameObject.Find("LoadingObject");
		loadingScript loadingB = loading.GetComponent<loadingScript>();
		if (loadingB.LevelName == string.Empty) {
			Application.LoadLevel("SceneSelector");
		} else {
			Application.LoadLevel("summary");
		}
	}
}
