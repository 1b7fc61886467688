// Stand-in for Unity's PlayerPrefs: values in memory, saved to PlayerPrefs.txt in the current
// folder, which the first read loads, so saved values are seen at the next start.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private const string file_name = "PlayerPrefs.txt";

		private static Dictionary<string, int> values;

		public static int GetInt(string key, int default_value)
		{
			int value;
			return Values().TryGetValue(key, out value) ? value : default_value;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void Save()
		{
			var lines = new List<string>();
			foreach (var pair in Values())
				lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file_name, lines);
		}

		private static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				if (File.Exists(file_name))
				{
					foreach (var line in File.ReadAllLines(file_name))
					{
						var split = line.LastIndexOf('=');
						values[line.Substring(0, split)] = int.Parse(line.Substring(split + 1));
					}
				}
			}
			return values;
		}
	}
}
