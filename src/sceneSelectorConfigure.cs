/*
 * On start, asks LoadingObject to run ConfigureLevel with an empty string.
 */
using UnityEngine;

public class sceneSelectorConfigure : MonoBehaviour {

	void Start () {
		GameObject loading = GameObject.Find("LoadingObject");
		loading.SendMessage("ConfigureLevel", string.Empty);
	}
}
