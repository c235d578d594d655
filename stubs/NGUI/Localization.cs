// Stand-in for NGUI's Localization: texts by key from Resources/Localization.csv (key, English); a missing key returns the key.
using System.Collections.Generic;
using UnityEngine;

public static class Localization
{
	static Dictionary<string, string> s_texts;

	public static string language { get; set; } = "English";

	public static string Get(string key)
	{
		if (null == s_texts) Load();
		return s_texts.TryGetValue(key, out string text) ? text : key;
	}

	static void Load()
	{
		s_texts = new Dictionary<string, string>();
		TextAsset asset = Resources.Load("Localization") as TextAsset;
		if (null == asset) return;
		bool header = true;
		foreach (string line in asset.text.Split('\n'))
		{
			if (header) { header = false; continue; }
			List<string> fields = SplitCsv(line.TrimEnd('\r'));
			if (2 <= fields.Count) s_texts[fields[0]] = fields[1].Replace("\\n", "\n");
		}
	}

	// Splits a CSV line; a field in double quotes may hold commas and doubled quotes.
	static List<string> SplitCsv(string line)
	{
		List<string> fields = new List<string>();
		var sb = new System.Text.StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted && c == '"' && i + 1 < line.Length && line[i + 1] == '"') { sb.Append('"'); i++; }
			else if (c == '"') quoted = !quoted;
			else if (c == ',' && !quoted) { fields.Add(sb.ToString()); sb.Clear(); }
			else sb.Append(c);
		}
		fields.Add(sb.ToString());
		return fields;
	}
}
