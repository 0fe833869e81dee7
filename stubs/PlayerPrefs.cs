// Stand-in for the Unity engine: PlayerPrefs, kept in a text file (one "type<TAB>key<TAB>value" a
// line) that is rewritten on every change. The file is $PLAYERPREFS_FILE, else ./playerprefs.txt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		static Dictionary<string, object> Values
		{
			get
			{
				if (path == null)
					UseFile(null);
				return values;
			}
		}

		// Stand-in hook: use this file (null: the default one), loading it if it exists.
		internal static void UseFile(string file)
		{
			string env = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
			path = !string.IsNullOrEmpty(file) ? file : !string.IsNullOrEmpty(env) ? env : "playerprefs.txt";
			values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3)
					continue;
				string v = Unescape(p[2]);
				values[Unescape(p[1])] = p[0] == "i" ? int.Parse(v, CultureInfo.InvariantCulture) : v;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value ?? "");
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void Save() => Write();

		static void Set(string key, object value)
		{
			Values[key] = value;
			// Every change rewrites the file at once, whereas Unity keeps changes in memory until
			// Save is called or the application quits.
			Write();
		}

		static void Write()
		{
			var lines = Values.Select(kv => (kv.Value is int ? "i" : "s") + "\t" + Escape(kv.Key) + "\t"
				+ Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
			File.WriteAllLines(path, lines);
		}

		static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		static string Unescape(string s)
		{
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length)
				{
					sb.Append(s[i]);
					continue;
				}
				char c = s[++i];
				sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return sb.ToString();
		}
	}
}
