/*
 * Keeps an int array in PlayerPrefs as one comma-joined string such as "2,0,0"; a missing key
 * gives the joined defaults, parsed back.
 */
using UnityEngine;

public class MyPlayerPrefs {
	public static void SaveIntArray (string key, int[] values) {
		PlayerPrefs.SetString (key, string.Join (",", values));
	}

	public static int[] GetIntArray (string key, int[] defaultValues) {
		return System.Array.ConvertAll (PlayerPrefs.GetString (key, string.Join (",", defaultValues)).Split (','), int.Parse);
	}
}
