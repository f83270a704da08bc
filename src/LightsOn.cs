/*
 * Makes two lights blink. Number is 1 (both lights at intensity 0) or 2 (both at 1.5). Update
 * applies the current state every frame and starts a coroutine that flips Number after 0.2
 * seconds, so the lights switch about every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class LightsOn : MonoBehaviour {
public GameObject light1;
public GameObject light2;
public float  Number = 1;
	// Use this for initialization
	void Start () {
		Number=1;
		light1.GetComponent<Light>().intensity =0;
		light2.GetComponent<Light>().intensity =0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Number==1){
			light1.GetComponent<Light>().intensity =0;
			light2.GetComponent<Light>().intensity   =0;
			// A new coroutine starts on each frame while Number stays 1. The first one to finish
			// switches the state, and the later ones finish during the other state.
			StartCoroutine(waitforon());
		}
		if(Number==2){
			light1.GetComponent<Light>().intensity =1.5f;
			light2.GetComponent<Light>().intensity   =1.5f;
			StartCoroutine(waitforoff());
		}
	 
	}
	IEnumerator waitforon(){
		yield return new WaitForSeconds(.2f);
		Number=2;
	}
	IEnumerator waitforoff(){
		yield return new WaitForSeconds(.2f);
		Number=1;
	}
}
