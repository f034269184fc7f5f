// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a JSON file beside the program
// (read on first use, written on Save()).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string filePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		private static Dictionary<string, string[]> values; // key -> [kind "int", value]

		// Host-only: the file the preferences are kept in; changing it drops what was read.
		public static string FilePath
		{
			get { return filePath; }
			set
			{
				filePath = value;
				values = null;
			}
		}

		private static Dictionary<string, string[]> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string[]>();
					if (File.Exists(filePath))
					{
						try
						{
							var read = JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(filePath));
							if (read != null)
								values = read;
						}
						catch (Exception e)
						{
							Host.Log("PlayerPrefs: could not read " + filePath + ": " + e.Message);
						}
					}
				}
				return values;
			}
		}

		private static string Get(string key, string kind)
		{
			string[] v;
			return key != null && Values.TryGetValue(key, out v) && v.Length == 2 && v[0] == kind ? v[1] : null;
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v = Get(key, "int");
			int i;
			return v != null && int.TryParse(v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = new[] { "int", value.ToString(System.Globalization.CultureInfo.InvariantCulture) };
		}

		/// <summary>Writes the preferences to the file.</summary>
		public static void Save()
		{
			string dir = Path.GetDirectoryName(filePath);
			if (!string.IsNullOrEmpty(dir))
				Directory.CreateDirectory(dir);
			File.WriteAllText(filePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}

		internal static void DropCache()
		{
			values = null;
		}
	}
}
