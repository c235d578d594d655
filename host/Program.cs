// The host: does Unity's part for the game's scripts in a console. It builds the scenes, runs frames and takes typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public const float STEP = 0.1f;

	public static void Main()
	{
		Start();
		string line;
		while (!Application.isQuitting && null != (line = Console.ReadLine()))
		{
			if (line.Trim() == "quit") break;
			try
			{
				string output = Command(line);
				if (!string.IsNullOrEmpty(output)) Console.Write(output);
			}
			catch (Exception e)
			{
				Console.WriteLine("Error: " + e.Message);
			}
		}
	}

	/// <summary>Registers the scenes and prefabs and loads the Intro scene.</summary>
	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene("Intro");
		Settle();
	}

	/// <summary>Runs one command; returns what it prints beside the game's log.</summary>
	public static string Command(string line)
	{
		string[] words = Split(line);
		if (0 == words.Length) return null;
		switch (words[0])
		{
		case "click":
			GameObject go = GameObject.Find(words[1]);
			if (null == go) throw new ArgumentException("no active object at " + words[1]);
			string method = 2 < words.Length ? words[2] : "OnClick";
			object[] args = words.Skip(3).Select(Parse).ToArray();
			if (!go.SendMessageArgs(method, args)) throw new ArgumentException(words[1] + " has no " + method);
			break;
		case "back":
			Input.Press(KeyCode.Escape);
			break;
		case "wait":
			Runtime.Run(float.Parse(words[1], CultureInfo.InvariantCulture), STEP);
			break;
		case "show":
			return Show(1 < words.Length ? words[1] : null);
		default:
			throw new ArgumentException("commands: click PATH [METHOD [ARGS...]], back, wait SECONDS, show [PATH], quit");
		}
		Settle();
		return null;
	}

	/// <summary>Runs frames until no coroutine, clip or scene change is pending, ten game seconds at most.</summary>
	public static void Settle()
	{
		Runtime.Frame(STEP);
		for (int i = 0; i < 100 && Runtime.Busy; i++) Runtime.Frame(STEP);
		Runtime.Frame(STEP);
	}

	static object Parse(string word)
	{
		if (int.TryParse(word, out int n)) return n;
		if (bool.TryParse(word, out bool b)) return b;
		return word;
	}

	// Words split on spaces; "quoted words" stay one.
	static string[] Split(string line)
	{
		var words = new System.Collections.Generic.List<string>();
		var sb = new StringBuilder();
		bool quoted = false;
		foreach (char c in line.Trim() + " ")
		{
			if (c == '"') quoted = !quoted;
			else if (c == ' ' && !quoted) { if (0 < sb.Length) words.Add(sb.ToString()); sb.Clear(); }
			else sb.Append(c);
		}
		return words.ToArray();
	}

	/// <summary>The active objects under the path (all roots when null), with their texts, sprites and toggles.</summary>
	public static string Show(string path)
	{
		var sb = new StringBuilder();
		if (null == path)
		{
			foreach (GameObject root in Runtime.SceneRoots()) Show(sb, root, 0);
		}
		else
		{
			GameObject go = GameObject.Find(path);
			if (null == go) throw new ArgumentException("no active object at " + path);
			Show(sb, go, 0);
		}
		return sb.ToString();
	}

	static void Show(StringBuilder sb, GameObject go, int depth)
	{
		if (!go.activeSelf) return;
		sb.Append(new string(' ', depth * 2)).Append(go.name);
		UILabel label = go.GetComponent<UILabel>();
		if (null != label && !string.IsNullOrEmpty(label.text)) sb.Append(" \"").Append(label.text).Append('"');
		UISprite sprite = go.GetComponent<UISprite>();
		if (null != sprite && !string.IsNullOrEmpty(sprite.spriteName)) sb.Append(" [").Append(sprite.spriteName).Append(']');
		UIToggle toggle = go.GetComponent<UIToggle>();
		if (null != toggle) sb.Append(toggle.value ? " (on)" : " (off)");
		UIProgressBar bar = go.GetComponent<UIProgressBar>();
		if (null != bar) sb.Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.##})", bar.value));
		sb.AppendLine();
		foreach (Transform child in go.transform) Show(sb, child.gameObject, depth + 1);
	}
}
