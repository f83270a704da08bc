/*
 * Each call copies one game's sprite into all three ad slots and its URL into Constants, moves to
 * the next game (wrapping to the first after the last), and refreshes MenuAds if it is active.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour {
	public Sprite[] gameSprites;
	public string[] gameUrls;
	int nextGame;

	public void LoadMyCrossPromotionAds () {
		if (gameSprites.Length == 0)
			return;
		Constants.MenuAdsSprite = Constants.SubmenuSprite = Constants.QuitAdsSprite = gameSprites [nextGame];
		Constants.CrossPromotionGameUrl = gameUrls [nextGame];
		nextGame = (nextGame + 1) % gameSprites.Length;
		GameObject menuAds = GameObject.Find ("MenuAds");
		if (menuAds)
			menuAds.GetComponent<MyCrossPromotion> ().SetMenuAdsImage ();
	}
}
