// The start. With no Unity here, this console host does the engine's part: it builds the scenes,
// loads Splash, runs frames until the main menu is up, then reads commands, one a line:
//   click NAME                 a tap on the object, then a frame
//   wait SECONDS               that much game time in frames
//   send NAME METHOD [VALUE]   a message from the game's other parts
//   show                       the scene and its objects
//   quit
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

Scenes.Boot();
string line;
while (!Engine.QuitAsked && (line = Console.ReadLine()) != null) {
	string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0) {
		continue;
	}
	if (words[0] == "quit") {
		break;
	}
	if (words[0] == "wait" && words.Length == 2) {
		Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
	} else if (words[0] == "show") {
		Show();
	} else if (words[0] == "click" && words.Length > 1 || words[0] == "send" && words.Length > 2) {
		string name = words[0] == "click" ? line.Trim().Substring(6).Trim() : words[1];
		GameObject go = GameObject.Find(name);
		if (!go) {
			Console.WriteLine("no object " + name);
		} else if (words[0] == "click") {
			Engine.Tap(go);
			Engine.Frame();
		} else {
			try {
				go.SendMessage(words[2], words.Length > 3 ? Value(Engine.MessageType(go, words[2]), words[3]) : null);
			} catch (Exception e) {
				Console.WriteLine("Error: " + e.GetType().Name + ": " + e.Message);
			}
		}
	} else {
		Console.WriteLine("commands: click NAME, wait SECONDS, send NAME METHOD [VALUE], show, quit");
	}
}

// The value as the type the receiving method takes: a number, text, or an object's collider.
static object Value (Type type, string text) {
	if (type == typeof(int)) {
		return int.Parse(text, CultureInfo.InvariantCulture);
	}
	if (type == typeof(float)) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
	if (typeof(Component).IsAssignableFrom(type)) {
		return GameObject.Find(text)?.GetComponent(type);
	}
	return text;
}

static void Show () {
	Console.WriteLine("scene " + Application.loadedLevelName);
	foreach (GameObject go in Engine.Objects) {
		var parts = new List<string> { go.name };
		TextMesh mesh = go.GetComponent<TextMesh>();
		GUIText guiText = go.GetComponent<GUIText>();
		GUITexture texture = go.GetComponent<GUITexture>();
		Renderer renderer = go.renderer;
		Animation anim = go.GetComponent<Animation>();
		AudioSource audio = go.GetComponent<AudioSource>();
		if (mesh) {
			parts.Add("text \"" + mesh.text + "\"");
		}
		if (guiText && guiText.text != "") {
			parts.Add("text \"" + guiText.text + "\"");
		}
		if (texture && texture.enabled) {
			parts.Add("showing " + texture.texture);
		}
		if (renderer && renderer.material) {
			parts.Add("material " + renderer.material.name + (renderer.material.color.a < 1 ? " (dimmed)" : ""));
		}
		if (anim && anim.playing != null) {
			parts.Add("clip " + anim.playing);
		}
		if (audio && audio.plays > 0) {
			parts.Add("sound x" + audio.plays + (audio.played != null ? " " + audio.played : ""));
		}
		parts.Add("at " + go.transform.position);
		Console.WriteLine("  " + string.Join(", ", parts));
	}
	if (GUI.lastBox != null) {
		Console.WriteLine("  loading bar " + GUI.lastBox);
	}
}
