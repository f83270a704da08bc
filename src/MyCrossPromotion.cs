/*
 * Runs the cross-promotion ad images. Each one takes a sprite from Constants chosen by its
 * GameObject name. Its click opens the promoted game's URL, logs a Flurry event and asks
 * AdsManager to reload the promotion ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCrossPromotion : MonoBehaviour {
	private Button thisButton;

	void Start () {
		GetComponent<Button> ().onClick.AddListener(() => { OnClick(gameObject.name); });

		// MenuAds and SubMenuBanner fall through to the final else when their sprite hasn't
		// loaded, and that hides the parent.
		if (gameObject.name == "MenuAds" && Constants.MenuAdsSprite != null) {
			GetComponent<Image> ().sprite = Constants.MenuAdsSprite;
		} else if (gameObject.name == "SubMenuBanner" && Constants.SubmenuSprite != null) {
			GetComponent<Image> ().sprite = Constants.SubmenuSprite;
		} else if (gameObject.name == "QuitMenuAd") {		
			if (Constants.QuitAdsSprite != null) {
				GetComponent<Image> ().sprite = Constants.QuitAdsSprite;
			} else {
				// A quit-menu ad with no sprite only hides its image and leaves its parent active.
				GetComponent<Image> ().enabled = false;			
			}
		} else {
			// Any object without a matching name or sprite hides its whole parent container.
			transform.parent.gameObject.SetActive (false);
		}

	}

	// Update is called once per frame
	void Update () {
			
	}

	/// <summary>
	/// Public, so other code can apply MenuAdsSprite after it loads.
	/// </summary>
	public void SetMenuAdsImage(){
		GetComponent<Image> ().sprite = Constants.MenuAdsSprite;
	}

	void OnClick(string name) {		
		switch (name) {
		case "MenuAds":
			Application.OpenURL (Constants.CrossPromotionGameUrl);
			Analytics.Flurry.Instance.LogEvent ("MenuIconClicked");			
			// Reloading the ads after a click can change the sprites kept in Constants.
			GameObject.FindGameObjectWithTag ("AdsManager").GetComponent<AdsManager> ().LoadMyCrossPromotionAds ();
			break;
		case "SubMenuBanner":
			Application.OpenURL (Constants.CrossPromotionGameUrl);
			Analytics.Flurry.Instance.LogEvent ("SubmenuIconClicked");
			GameObject.FindGameObjectWithTag ("AdsManager").GetComponent<AdsManager> ().LoadMyCrossPromotionAds ();
			break;
		case "QuitMenuAd":
			Application.OpenURL (Constants.CrossPromotionGameUrl);
			Analytics.Flurry.Instance.LogEvent ("QuickAdClicked");
			GameObject.FindGameObjectWithTag ("AdsManager").GetComponent<AdsManager> ().LoadMyCrossPromotionAds ();
			break;
		case "NextButton":	
			break;
		}	
	}


		void EnableMenuAds(){
	}
}
