/*
 * Sets the result screen for the current level. On a level-clear menu it rates the remaining time
 * as stars and shows that many star objects. On a failure menu it hides one of two reason objects.
 * Either way it saves starsPerLevel.
 */
using UnityEngine;

public class RatingManager : MonoBehaviour {
	public GameObject[] stars;
	float finishTimePercentage;

	// Use this for initialization
	void Start () {
		int index = PlayerPrefs.GetInt ("CurrentLevel", 0) - 1;
		if (gameObject.name.Contains ("LevelClearMenu")) {
			// Example: with 45 of 60 seconds left the value is 75, which gives 3 stars. 55 gives 2
			// stars.
			finishTimePercentage = (Constants.TimeLeft / Constants.timePerLevel [index] * 100);
			if (finishTimePercentage > 60) {
				Constants.starsPerLevel [index] = 3;
			} else if (finishTimePercentage > 50) {
				Constants.starsPerLevel [index] = 2;
			} else if (finishTimePercentage > 40) {
				Constants.starsPerLevel [index] = 1;
			} else {			
				Constants.starsPerLevel [index] = 1;
			}
			if (Constants.starsPerLevel [index] > 0) {
				stars [0].SetActive (true);
			}
			if (Constants.starsPerLevel [index] > 1) {
				stars [1].SetActive (true);
			}
			if (Constants.starsPerLevel [index] > 2) {
				stars [2].SetActive (true);
			}				
		} else {
			// On failure the stored rating is kept, only raised to at least 0.
			Constants.starsPerLevel [index] = System.Math.Max (Constants.starsPerLevel [index], 0);

			// Reason 0 is the timeout, so the "Accident" object is hidden. Reason 1 is the crash
			// or sea, so "TimeOut" is hidden.
			if (Constants.gameOverReason == 0) {
				GameObject.FindGameObjectWithTag ("Accident").SetActive (false);
			} else if (Constants.gameOverReason == 1) {
				GameObject.FindGameObjectWithTag ("TimeOut").SetActive (false);
			}
		}
		MyPlayerPrefs.SaveIntArray ("starsPerLevel", Constants.starsPerLevel);
	}
}
