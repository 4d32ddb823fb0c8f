using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is one static world: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh engine, empty PlayerPrefs and a signed-out player, with the log
// caught.
public abstract class GameTest : IDisposable {
	readonly TextWriter console = Console.Out;
	readonly StringWriter log = new StringWriter();

	protected GameTest () {
		Engine.Reset();
		Ugs.Client.SignOut();
		Ugs.Game.Unlocked.Clear();
		Console.SetOut(log);
	}

	public void Dispose () {
		Console.SetOut(console);
	}

	protected string Log { get { return log.ToString(); } }

	protected static int Count (string text, string part) {
		return text.Split(part).Length - 1;
	}

	// Starts the game as the host does, then loads the scene.
	protected static void Load (string scene) {
		Scenes.Boot();
		Application.LoadLevel(scene);
		Engine.Frame();
		Assert.Equal(scene, Application.loadedLevelName);
	}

	protected static GameObject Find (string name) {
		return GameObject.Find(name);
	}

	protected static void Click (string name) {
		Engine.Tap(Find(name));
		Engine.Frame();
	}

	protected static string Text (string name) {
		return Find(name).GetComponent<TextMesh>().text;
	}

	protected static float Alpha (string name) {
		return Find(name).renderer.material.color.a;
	}

	protected static loadingScript Loader { get { return Find("LoadingObject").GetComponent<loadingScript>(); } }
}
