// Stand-in for the Unity engine: PlayerPrefs, kept as JSON in a file under
// Application.persistentDataPath and saved at each write. When that path changes (tests point it
// at a fresh folder) the values are read again from the new place.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string file { get { return Path.Combine(Application.persistentDataPath, "playerprefs.json"); } }

		static Dictionary<string, string> load()
		{
			string path = file;
			if (values == null || loadedFrom != path) {
				values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
				loadedFrom = path;
			}
			return values;
		}

		public static string GetString(string key)
		{
			string value;
			return load().TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			load()[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
	}
}
