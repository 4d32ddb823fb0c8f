/*
 * Loading screen kept across scenes. Awake adds a hidden GUITexture showing loadingTexture.
 * loadLevel shows it with a random localized tip for the target scene, waits two seconds and opens
 * loadingLevel. LoadStart then loads the remembered LevelName directly. LoadEnded clears the text,
 * stops MusicControl's music and hides the texture.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class loadingScript : MonoBehaviour {

	public Texture loadingTexture;

	public AsyncOperation async;
	public string LevelName;
	public float progress;

	private bool loading = true;
	public float LoadingComplete =100;

	public int Loc = 400;
	public int Locx =20;
	public int	Locy = 20;

	void Awake()
	{
		gameObject.AddComponent("GUITexture");
		guiTexture.enabled = false;
		guiTexture.texture = loadingTexture;
		// GUITexture positions are in viewport space, so (0.5, 0.5) centres it.
		transform.position = new Vector3(0.5f, 0.5f, 0.0f);
		DontDestroyOnLoad(this);
	}
	
	public void show()
	{
		if ( !InstanceExists() ) 
			return;
		guiTexture.enabled = true;
	}

	public void hide()
	{	
		if ( !InstanceExists() ) 
			return;
		guiTexture.enabled = false;	
	}

	private bool InstanceExists()
	{
		// Unity overloads the bool test, so a destroyed component reads false even while the
		// reference is still held.
		if (!this)
			return false;
		return true;
	}
	
	public void ConfigureLevel(string levelName){
		LevelName = levelName;
	}

	public void LoadStart () {
		loadLevelS (LevelName);
	}


	public void LoadEnded () {
		guiText.text = string.Empty;								
		GameObject musicControl = GameObject.Find ("MusicControl");
		musicControl.SendMessage ("StopMusic");
		hide ();
		}

	private void showMessage(){
		int locrandom = 0;
		// Level1 to Level3 pick tips 0..3. Level4 and Level5 always get 100 and 200, since Range
		// returns min when min equals max. Any other name uses 0.
		switch (LevelName) {
		case "Level1" :
			locrandom = UnityEngine.Random.Range(0,4);
			break;
		case "Level2" :
			locrandom = UnityEngine.Random.Range(0,4);
			break;
		case "Level3" :
			locrandom = UnityEngine.Random.Range(0,4);
			break;
		case "Level4" :
			locrandom = UnityEngine.Random.Range(100,100);
			break;
		case "Level5" :
			locrandom = UnityEngine.Random.Range(200,200);
			break;
			}

		string phrase = language.getString ("loadingstr"+locrandom.ToString());
		
		guiText.text = phrase;
	}

	public IEnumerator loadLevel(string levelName){
				LevelName = levelName;
				show ();
				showMessage();
		// The tip stays on screen for two seconds before the scene switch.
		yield return new WaitForSeconds(2);
				Application.LoadLevel ("loadingLevel");
	}

	public IEnumerator loadLevelCurrent(){
		show ();
		showMessage();
		yield return new WaitForSeconds(2);
		Application.LoadLevel ("loadingLevel");
	}

	public void loadLevelS(string levelname){
				Application.LoadLevel (levelname);
		}
		

	public IEnumerator loadLevelA(string levelname){
				// Yielding the operation resumes the coroutine when loading ends; meanwhile Update
				// reads async.
				async = Application.LoadLevelAsync(levelname);
				yield return async;
		}

	void Update () {
		if (async != null) {
			Debug.Log ("Async not null");
				// Counts up to LoadingComplete, a percentage, as the bar and its label read it.
				progress = async.progress * LoadingComplete;
				}
		// Font size scales with screen width: 22 at 800 pixels, 44 at 1600.
		guiText.fontSize = 22*Screen.width/800;
		}


	void OnGUI() {

		if (async != null) {
			// Bar width is (Loc/2)*progress/LoadingComplete. With Loc 400 and progress 50 it is
			// 100 pixels, and 200 when full.
			GUI.Box(new Rect(Locx,Locy,(Loc/2)/(LoadingComplete/progress),20), progress+"%");
				}
		}
				
}
