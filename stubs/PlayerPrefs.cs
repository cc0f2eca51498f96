// Stand-in for Unity's PlayerPrefs: keys live in memory. Once the host names a file with Load, Save writes
// every key to it, one key=value a line, and the next start's Load reads them back. Without a file, as in
// the tests, Save writes nothing.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		private static Dictionary<string, string> keys = new Dictionary<string, string>();	// 保存された値
		private static string file;															// 保存先のファイル

		public static void Load(string path){
			file = path;
			if(File.Exists(path)){
				foreach(string line in File.ReadAllLines(path)){
					int split = line.IndexOf('=');
					keys[line.Substring(0, split)] = line.Substring(split + 1);
				}
			}
		}

		public static void Save(){
			if(file != null)
				File.WriteAllLines(file, keys.Select(key => key.Key + "=" + key.Value));
		}

		public static string GetString(string key, string defaultValue = ""){
			return keys.TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetString(string key, string value){
			keys[key] = value;
		}

		public static int GetInt(string key, int defaultValue = 0){
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value){
			keys[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static float GetFloat(string key, float defaultValue = 0){
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : defaultValue;
		}

		public static void SetFloat(string key, float value){
			keys[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void DeleteKey(string key){
			keys.Remove(key);
		}
	}
}
