using UnityEngine;

public class MyPlayerPrefs {
	public static void SaveIntArray (string key, int[] values) {
		PlayerPrefs.SetString (key, string.Join (",", values));
	}
}
