/*
 * Button that signs in or out depending on connection state, showing the login or logout material
 * to match.
 */
using UnityEngine;

public class loginController : MonoBehaviour {

	public Material loginMaterial;
	public Material logoutMaterial;
	private bool connected;

	void Update () {
		if (!Ugs.Client.IsConnected) {
			this.renderer.material = loginMaterial;
			this.connected = false;
		} else {
			this.renderer.material = logoutMaterial;
			this.connected = true;
		}
	}
	
	void OnMouseDown () {
		// Uses the flag cached by the last Update rather than querying the client again.
		if (!connected) {
			Ugs.Client.SignIn();
		} else {
			Ugs.Client.SignOut();	
		}
	}
}
