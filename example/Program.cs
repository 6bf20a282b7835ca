using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The host's part: builds the scene, then turns typed commands into frames, touches and button presses.
public static class Program {

	public static void Main() {
		Scene.Build();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			if (line.Trim().Length == 0)
				continue;
			Console.WriteLine(line.StartsWith("#") ? line : "> " + line);
			if (!line.StartsWith("#"))
				Run(line);
		}
	}

	// One typed command: wait S, tap X Y, touch X Y, release, press METHOD [ARG], show or repeat N COMMAND; ...
	public static void Run(string line) {
		string[] words = line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		switch (words[0]) {
			case "wait":
				int frames = (int)Math.Round(Number(words[1]) * 60);
				for (int i = 0; i < frames && !Host.QuitRequested; i++)
					Host.Step();
				break;
			case "tap":
				Host.Tap(Number(words[1]), Number(words[2]));
				Host.Step();
				break;
			case "touch":
				Host.Touch(Number(words[1]), Number(words[2]));
				Host.Step();
				break;
			case "release":
				Host.Release();
				Host.Step();
				break;
			case "press":
				Press(words[1], words.Length > 2 ? words[2] : null);
				break;
			case "show":
				Show();
				break;
			case "repeat":
				string[] commands = line.Substring(line.IndexOf(words[1]) + words[1].Length).Split(';');
				for (int i = 0; i < int.Parse(words[1]) && !Host.QuitRequested; i++)
					foreach (string command in commands)
						Run(command);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	// What a UI button's click does: the public method of that name on the active component that has it.
	static void Press(string method, string argument) {
		foreach (MonoBehaviour behaviour in Host.Behaviours()) {
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public);
			if (found == null)
				continue;
			ParameterInfo[] parameters = found.GetParameters();
			object[] arguments = parameters.Select(p => Convert.ChangeType(argument, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
			try {
				found.Invoke(behaviour, arguments);
			}
			catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return;
		}
		Console.WriteLine("no active component has " + method);
	}

	// A run of three or more objects of one name, such as a stream of bullets, is printed on one line.
	static void Show() {
		List<string[]> lines = new List<string[]>();
		foreach (GameObject g in Host.Scene().Where(g => g.transform.parent == null))
			Print(g, 1, lines);
		Console.WriteLine("state " + GameController.GetState() + ", time scale " + Time.timeScale);
		for (int i = 0; i < lines.Count; i++) {
			int same = 1;
			while (i + same < lines.Count && lines[i + same][0] == lines[i][0])
				same++;
			if (same < 3)
				same = 1;
			string[] last = lines[i + same - 1];
			Console.WriteLine(lines[i][0] + " " + lines[i][1] + (same > 1 ? (last[1] == lines[i][1] ? "" : " .. " + last[1]) + " x" + same : ""));
			i += same - 1;
		}
		foreach (string label in Host.Labels)
			Console.WriteLine("  label \"" + label + "\"");
	}

	static void Print(GameObject g, int depth, List<string[]> lines) {
		if (!g.activeSelf)
			return;
		Text text = g.GetComponent<Text>();
		AudioSource sound = g.GetComponent<AudioSource>();
		lines.Add(new string[] { new string(' ', depth * 2) + g.name, g.transform.position
			+ (text != null ? " \"" + text.text + "\"" : "")
			+ (sound != null && sound.isPlaying ? " playing " + sound.clip.name : "") });
		foreach (Transform child in g.transform)
			Print(child.gameObject, depth + 1, lines);
	}
}
