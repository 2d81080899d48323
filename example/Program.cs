// The game's start: does the host's part and no more. It loads "title", then reads commands from
// standard input, one a line, runs the frames they ask for and prints what the last frame showed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	public const float FrameSeconds = 0.02f;

	static readonly Dictionary<string, string> keys = new Dictionary<string, string>
	{
		["return"] = "return",
		["escape"] = "escape",
		["jump"] = "Jump",
		["fire"] = "Fire1",
		["lantern"] = "Lantern",
		["switch"] = "Switch Weapons"
	};

	public static void Main()
	{
		Scenes.Register();
		Host.Load("title");
		Input.mousePosition = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			if (!Play(line))
			{
				Console.WriteLine($"cannot read: {line}");
				continue;
			}
			Console.WriteLine($"> {line}");
			Show();
		}
		Console.WriteLine(Host.quit ? "quit" : "end of input");
	}

	/// <summary>
	/// "[frames] [left|right] [mouse X Y] [keys...]": runs the frames (one if none is given) with the
	/// axis held, the mouse at X Y in screen pixels, and the keys pressed on the first frame.
	/// </summary>
	public static bool Play(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int frames = 1;
		float axis = 0f;
		Vector3 mouse = Input.mousePosition;
		var pressed = new List<string>();
		for (int i = 0; i < words.Length; i++)
		{
			string word = words[i].ToLowerInvariant();
			if (word == "left" || word == "right")
			{
				axis = word == "left" ? -1f : 1f;
			}
			else if (word == "mouse" && i + 2 < words.Length && float.TryParse(words[i + 1], out mouse.x) && float.TryParse(words[i + 2], out mouse.y))
			{
				i += 2;
			}
			else if (keys.ContainsKey(word))
			{
				pressed.Add(keys[word]);
			}
			else if (i != 0 || !int.TryParse(word, out frames) || frames < 1)
			{
				return false;
			}
		}
		Input.mousePosition = mouse;
		Input.horizontal = axis;
		for (int i = 0; i < frames && !Host.quit; i++)
		{
			if (i == 0)
			{
				Input.pressed.UnionWith(pressed);
			}
			Host.Frame(FrameSeconds);
		}
		Input.horizontal = 0f;
		return true;
	}

	static void Show()
	{
		Console.WriteLine($"  scene {Host.scene}, {Time.time:F2} s");
		foreach (string text in Host.gui)
		{
			Console.WriteLine($"  gui: \"{text}\"");
		}
		List<GameObject> shown = Host.objects.Where(g => g.activeInHierarchy).ToList();
		foreach (TextMesh meter in shown.Select(g => (TextMesh)g.GetComponent(typeof(TextMesh))).Where(m => m))
		{
			Console.WriteLine($"  meter: {meter.text}");
		}
		foreach (GameObject g in shown.Where(g => g.transform.parent == null))
		{
			Console.WriteLine($"  {g.name} {g.transform.position}");
		}
	}
}
