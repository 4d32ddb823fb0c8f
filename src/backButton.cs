using UnityEngine;

public class backButton : MonoBehaviour {

public string levelToLoad;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Loads levelToLoad directly, without the loading tip screen.
	/// </summary>
	void OnMouseDown() {
Application.LoadLevel (levelToLoad);
	}
}
