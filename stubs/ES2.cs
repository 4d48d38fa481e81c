// Stand-in for Easy Save 2 (ES2): a small working replacement, written from the game's calls, that keeps each
// value saved under "file?tag=key" in a text file of that name under Application.persistentDataPath, so that the
// save survives a restart of the program. Not Easy Save's code.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class ES2
{
	static void Split(string identifier, out string path, out string tag)
	{
		int q = identifier.IndexOf("?tag=", StringComparison.Ordinal);
		string file = q < 0 ? identifier : identifier.Substring(0, q);
		tag = q < 0 ? null : identifier.Substring(q + 5);
		path = Path.Combine(Application.persistentDataPath, file);
	}

	static Dictionary<string, string> Read(string path)
	{
		Dictionary<string, string> values = new Dictionary<string, string>();
		if (!File.Exists(path)) return values;
		foreach (string line in File.ReadAllLines(path))
		{
			int eq = line.IndexOf('=');
			if (eq > 0) values[line.Substring(0, eq)] = line.Substring(eq + 1);
		}
		return values;
	}

	public static void Save<T>(T param, string identifier)
	{
		string path, tag;
		Split(identifier, out path, out tag);
		Dictionary<string, string> values = Read(path);
		values[tag] = Convert.ToString(param, System.Globalization.CultureInfo.InvariantCulture);
		Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
		List<string> lines = new List<string>();
		foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "=" + kv.Value);
		File.WriteAllLines(path, lines);
	}

	public static T Load<T>(string identifier)
	{
		string path, tag;
		Split(identifier, out path, out tag);
		string value;
		if (!Read(path).TryGetValue(tag, out value)) throw new IOException("ES2: no data for " + identifier);
		return (T)Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
	}

	public static bool Exists(string identifier)
	{
		string path, tag;
		Split(identifier, out path, out tag);
		return tag == null ? File.Exists(path) : Read(path).ContainsKey(tag);
	}
}
