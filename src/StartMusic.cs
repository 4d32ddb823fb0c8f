/*
 * Undoes any pause, then asks the MusicControl object to start music.
 */
using UnityEngine;

public class StartMusic : MonoBehaviour {

	void Start () {

		Time.timeScale = 1;
		AudioListener.pause =false;
		GameObject mainLevelMusic = GameObject.Find ("MusicControl");
		mainLevelMusic.SendMessage ("StartMusic");


	}
	

}
