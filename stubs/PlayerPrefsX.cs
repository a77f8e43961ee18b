// A stand-in for PlayerPrefsX, the helper that keeps arrays in PlayerPrefs: only the members that
// the scripts call. Each array is kept as JSON, so it comes back as it was stored.
using System.Text.Json;
using UnityEngine;

public static class PlayerPrefsX {

	public static int[] GetIntArray(string key) => Get<int>(key);

	public static string[] GetStringArray(string key) => Get<string>(key);

	public static void SetIntArray(string key, int[] intArray) {
		PlayerPrefs.SetString(key, JsonSerializer.Serialize(intArray));
	}

	public static void SetStringArray(string key, string[] stringArray) {
		PlayerPrefs.SetString(key, JsonSerializer.Serialize(stringArray));
	}

	// A key never set gives an empty array.
	static T[] Get<T>(string key) {
		var stored = PlayerPrefs.GetString(key);
		return stored == "" ? new T[0] : JsonSerializer.Deserialize<T[]>(stored);
	}
}
