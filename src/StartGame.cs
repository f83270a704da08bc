/*
 * Starts the menu scene. It makes sure an AdsManager exists and loads the promotion ads. Escape
 * opens the quit menu when the main menu is showing.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if (!GameObject.FindGameObjectWithTag ("AdsManager"))
			Instantiate(Resources.Load("AdsManager"));
		// The lookup runs again so it finds the instance created just above.
		GameObject.FindGameObjectWithTag ("AdsManager").GetComponent<AdsManager> ().LoadMyCrossPromotionAds ();
	}
	
	// Update is called once per frame
	void Update () {
		// Checking for QuitMenu stops repeated Escape presses from stacking several quit dialogs.
		if (Input.GetKeyUp(KeyCode.Escape) && GameObject.FindGameObjectWithTag("MainMenu")!= null && GameObject.FindGameObjectWithTag("QuitMenu")==null) {
			Instantiate(Resources.Load("Menu/QuitMenu"));
		}
	}
}
