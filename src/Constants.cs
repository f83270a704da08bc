using UnityEngine;

public class Constants {
	public static int totalParkings;
	public static bool isParkingComplete;
	public static bool isGameOver;
	public static int gameOverReason;	// 1 accident, 0 time out
	public static int CheckPointLeft;
	public static float TimeLeft;	// in seconds
	public static float[] timePerLevel = { 30, 45, 60 };
	public static int[] starsPerLevel = System.Array.ConvertAll (PlayerPrefs.GetString ("starsPerLevel", "0,0,0").Split (','), int.Parse);
	public static Sprite MenuAdsSprite;
	public static Sprite SubmenuSprite;
	public static Sprite QuitAdsSprite;
	public static string CrossPromotionGameUrl;
}
