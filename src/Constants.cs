/*
 * Static fields shared by the game's scripts: level progress and outcome, time limits, earned
 * stars and the current cross-promotion ad.
 */
using UnityEngine;

public class Constants {
	public static int totalParkings;
	public static bool isParkingComplete;
	public static bool isGameOver;
	public static int gameOverReason;	// 1 accident, 0 time out
	public static int CheckPointLeft;
	public static float TimeLeft;	// in seconds
	public static float[] timePerLevel = { 30, 45, 60 };
	/// <summary>
	/// Read from PlayerPrefs once, when the class is first used.
	/// </summary>
	public static int[] starsPerLevel = MyPlayerPrefs.GetIntArray ("starsPerLevel", new int[3]);
	public static Sprite MenuAdsSprite;
	public static Sprite SubmenuSprite;
	public static Sprite QuitAdsSprite;
	public static string CrossPromotionGameUrl;
}
