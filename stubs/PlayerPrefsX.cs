// Stand-in for the community PlayerPrefsX helper: keeps a string array in PlayerPrefs.
using UnityEngine;

public class PlayerPrefsX {
	const char separator = '|';

	public static void SetStringArray (string key, string[] array) {
		PlayerPrefs.SetString (key, string.Join (separator, array));
	}

	// A key never set gives an empty array.
	public static string[] GetStringArray (string key) {
		string value = PlayerPrefs.GetString (key);
		return value == "" ? new string[0] : value.Split (separator);
	}
}
