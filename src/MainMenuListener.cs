/*
 * Handles the main menu buttons. Each button routes its click by its GameObject name. Play
 * replaces the main and quit menus with the vehicle selection menu. Rate and more-apps open store
 * pages. The sound button toggles the global audio pause. The mute state is kept in the
 * SoundStatus pref (1 means muted) and shown by swapping the button's normal, highlighted and
 * pressed sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {
	Sprite soundOffSprite;
	Sprite soundOnSprite;
	SpriteState offState;
	SpriteState onState;

	// Use this for initialization
	void Awake () {
		if (gameObject.name == "SoundButton") {
			offState = new SpriteState ();
			onState = new SpriteState ();
			// The prefab's pressed sprite is taken as the muted image and its normal sprite as the
			// unmuted image. The two sets are captured once here, before any swap changes them.
			soundOffSprite = gameObject.GetComponent<Button> ().spriteState.pressedSprite;
			soundOnSprite = gameObject.GetComponent<Button> ().image.sprite;
			offState.highlightedSprite = soundOffSprite;
			offState.pressedSprite = soundOffSprite;
			onState.highlightedSprite = soundOnSprite;
			onState.pressedSprite = soundOnSprite;
			
			// Restores a saved mute on load. The default of 0 means sound starts unmuted.
			if (PlayerPrefs.GetInt ("SoundStatus",0)==1) {
				CheckForSound();
			}
		}
		// The lambda captures the object's name, so OnClick chooses its branch from the name.
		GetComponent<Button> ().onClick.AddListener(() => { OnClick(gameObject.name); });
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick(string name) {		
		switch (name) {
		case "PlayButton":
			// The quit menu may not be open, so it is destroyed only if found.
			Destroy (GameObject.FindGameObjectWithTag ("MainMenu"));
			if(GameObject.FindGameObjectWithTag ("QuitMenu")!=null)
				Destroy (GameObject.FindGameObjectWithTag ("QuitMenu"));
			Instantiate(Resources.Load("Menu/VahicleSelection"));
			break;
		case "RateUsButton":
			Application.OpenURL("market://details?id=com.example.highwaydriving.carrace");
			break;
		case "MoreAppsButton":
			Application.OpenURL("market://search?q=pub:Example+Studio");
			break;
		case "SoundButton":
			ChangeSoundStatus();
			break;
		}
	}

	void CheckForSound(){
		AudioListener.pause = true;
		GetComponent<Button> ().image.sprite = soundOffSprite;
		GetComponent<Button> ().spriteState = offState;
	}

	void ChangeSoundStatus ()
	{		
		// Each branch flips the pref, so repeated clicks alternate between muted and unmuted.
		if (PlayerPrefs.GetInt ("SoundStatus",0)==1) {
			AudioListener.pause = false;
			GetComponent<Button> ().image.sprite = soundOnSprite;
			GetComponent<Button> ().spriteState = onState;
			PlayerPrefs.SetInt ("SoundStatus",0);
		}		
		else if (PlayerPrefs.GetInt ("SoundStatus",0)==0) {
			AudioListener.pause = true;
			GetComponent<Button> ().image.sprite = soundOffSprite;
			GetComponent<Button> ().spriteState = offState;
			PlayerPrefs.SetInt ("SoundStatus",1);
		}

	}
}
