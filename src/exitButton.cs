/*
 * Clicking this object quits the application.
 */
using UnityEngine;

public class exitButton : MonoBehaviour {


	void OnMouseDown () {

		Application.Quit ();

	}
}
