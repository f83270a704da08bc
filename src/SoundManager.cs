/*
 * Plays the collision, win and fail clips. MyCarControl reaches these methods by SendMessage,
 * using their names.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip collision;
	public AudioClip winningSound;
	public AudioClip failSound;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void PlayCollisionAudio(){
		// Stop stops what the source is playing and the pitch is reset to 1 before the one-shot.
		// The same order is used in all three methods.
		GetComponent<AudioSource> ().Stop ();
		GetComponent<AudioSource> ().pitch = 1;
		GetComponent<AudioSource>().PlayOneShot(collision);
	}

	void PlayWinningAudio(){
		GetComponent<AudioSource> ().Stop ();
		GetComponent<AudioSource> ().pitch = 1;
		GetComponent<AudioSource>().PlayOneShot(winningSound);
	}

	void PlayFailAudio(){
		GetComponent<AudioSource> ().Stop ();
		GetComponent<AudioSource> ().pitch = 1;
		GetComponent<AudioSource>().PlayOneShot(failSound);
	}
}
