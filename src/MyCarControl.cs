/*
 * Runs one level for the player's vehicle. Start resets the shared Constants counters and loads
 * the time limit for CurrentLevel. Update counts the timer down and ends the game when it runs
 * out. Trigger and collision callbacks collect checkpoints, fill a parking progress slider, and
 * end the level on a hurdle hit or on entering the sea. Parking only counts after every checkpoint
 * has been collected.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyCarControl : MonoBehaviour {

	public float respawnCounter;
	BikeControl BikeScript;
	public GameObject parkingProgress;
	public AudioClip checkPointSound;
	float progressFactor;
	bool crash;
	BikeAnimation bikeAnimation;

	public GameObject WaterSplash;
	public float respawnWait=3f;
	private bool grounded = true;
	GameObject spark;

	GameObject[] parkingLots;

	// Use this for initialization
	void Start () {
		parkingLots=new GameObject[2];
		parkingProgress.SetActive(false);
		crash=false;

		spark=Resources.Load("Spark") as GameObject;
		Constants.totalParkings=0;
		Constants.isParkingComplete=Constants.isGameOver=false;
		// Each CheckPoint trigger destroys itself and decrements this count.
		Constants.CheckPointLeft=GameObject.FindGameObjectsWithTag("CheckPoint").Length;
		// CurrentLevel is 1-based, so level 1 reads timePerLevel[0].
		Constants.TimeLeft=Constants.timePerLevel[PlayerPrefs.GetInt("CurrentLevel",0)-1];
	}
	
	// Update is called once per frame
	void Update () {
		Respawn();
		// The subtraction sits inside the condition, so the timer only runs while the level is
		// still live. The timeout reason is 0.
		if (!Constants.isParkingComplete && !Constants.isGameOver && (Constants.TimeLeft -= Time.deltaTime) <= 0) {
			Constants.gameOverReason = 0;
			GameOver();
		}
		if (crash) {
			bikeAnimation.CrashMethod();
		}
	}

	void OnTriggerStay(Collider collider){
		if (collider.gameObject.name.Contains ("ParkingLot") && !Constants.isParkingComplete && Constants.CheckPointLeft < 1) {
			if(!parkingProgress.activeSelf){
				parkingProgress.SetActive (true);
			}		

			// Maps distance to the lot into 1–100. At 1.6 the value is (10−0)*10=100. At 2.2 it is
			// (10−0.6)*10=94. At 11.6 or more it is clamped to 1. Completion needs a value above
			// 95, so the distance must be under 2.1.
			progressFactor = (10 - (Vector3.Distance(transform.position, collider.transform.position) - 1.6f)) * 10;
			progressFactor = Mathf.Clamp(progressFactor, 1, 100);
			parkingProgress.transform.GetComponentInChildren<Slider>().value=(int)progressFactor;		
			if (GetComponent<Rigidbody>().velocity.magnitude < 20 && progressFactor > 95) {			
				ParkingComplete();
			}
		}
		
		// Sets isGameOver at once so this block and the timer don't fire again during the 1-second
		// delay before GameOver.
		if (collider.gameObject.tag == "Sea" && !Constants.isParkingComplete && !Constants.isGameOver) {			
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
			Constants.isGameOver = true;
			Constants.gameOverReason = 1;
			
			Instantiate(WaterSplash,transform.position,Quaternion.identity);
			Invoke("GameOver", 1);
		}
	}

	void OnTriggerEnter(Collider hitObject){
		if (hitObject.gameObject.tag == "CheckPoint") {
			Destroy (hitObject.gameObject);
			Constants.CheckPointLeft--;
			// The clip is played from this object's AudioSource.
			GetComponent<AudioSource>().PlayOneShot(checkPointSound);
			Debug.Log("CheckPoint audio played");
		}
	}

	void OnCollisionEnter(Collision hitObject){
		// Uses the same gameOverReason value as the sea branch.
		if ((hitObject.gameObject.tag == "Hurdle" ) && !Constants.isParkingComplete && !Constants.isGameOver) {
			Debug.Log("Game Over");
			SendMessage("PlayCollisionAudio");
			GameObject.FindGameObjectWithTag("MainCamera").SendMessage("StopCamera");
			Constants.isGameOver=true;
			Constants.gameOverReason=1;
			Invoke("GameOver", 1);
		}
	}

	void OnTriggerExit(Collider collider){
		if (collider.gameObject.name.Contains ("ParkingLot") && !Constants.isParkingComplete) {
			parkingProgress.SetActive (false);
		}
	}

	/// <summary>
	/// Making the body kinematic freezes the car. The isParkingComplete flag then stops the timer
	/// and blocks game-over paths.
	/// </summary>
	void ParkingComplete(){
		GetComponent<Rigidbody>().isKinematic=true;
		Instantiate(Resources.Load("Menu/LevelClearMenu"));
		Constants.isParkingComplete = true;
		SendMessage("PlayWinningAudio");
	}

	/// <summary>
	/// Marked as game over here as well, because the timeout path calls this directly. The fail
	/// menu appears one second later.
	/// </summary>
	void GameOver(){		
		GetComponent<Rigidbody>().isKinematic=true;		
		Constants.isGameOver=true;
		SendMessage("PlayFailAudio");
		Invoke("LoadFailMenu",1);
	}
	void LoadFailMenu(){
		crash=false;
		Instantiate(Resources.Load("Menu/LevelFailedMenu"));
	}

	void Respawn() {
		// Time is added only while speed is below 2, and the counter isn't cleared when the car
		// speeds up. After respawnWait seconds of slow movement in total, the z rotation is reset
		// to 0.
		if(GetComponent<Rigidbody>().velocity.magnitude < 2) {
			respawnCounter += Time.deltaTime;
			if (respawnCounter >= respawnWait) {
				respawnCounter = 0f;
				transform.localEulerAngles=new Vector3(transform.eulerAngles.x,transform.eulerAngles.y,0);
			}
		}
	}
}
