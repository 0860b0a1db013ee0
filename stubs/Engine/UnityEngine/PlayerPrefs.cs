// Stand-in for Unity's PlayerPrefs: saved key-value settings, kept in a plain JSON file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static string mPath = System.IO.Path.Combine(AppContext.BaseDirectory, "playerprefs.json");
		// Each value is stored with its type: "i:5", "f:1.5", "s:text".
		static Dictionary<string, string> values;

		// The file; setting it drops what is loaded, so the next use loads the new file.
		public static string path
		{
			get { return mPath; }
			set { mPath = value; values = null; }
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = File.Exists(mPath)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(mPath)) ?? new Dictionary<string, string>()
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		static bool TryGet(string key, string type, out string value)
		{
			string stored;
			value = null;
			if (!Values.TryGetValue(key, out stored) || !stored.StartsWith(type + ":")) return false;
			value = stored.Substring(2);
			return true;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			string v;
			return TryGet(key, "i", out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			string v;
			return TryGet(key, "f", out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			string v;
			return TryGet(key, "s", out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = "f:" + value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = "s:" + value; }

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }

		// Writes every value to the file.
		public static void Save()
		{
			// Only Save writes the file in this stub, so values not saved are lost when the
			// process ends; Unity also writes preferences to disk by itself when the application
			// quits.
			string dir = System.IO.Path.GetDirectoryName(mPath);
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(mPath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}
	}
}
