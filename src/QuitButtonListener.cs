/*
 * Handles the quit dialog. Quit exits the application, and Cancel destroys the dialog's root
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuitButtonListener : MonoBehaviour {

	void Start () {
		GetComponent<Button> ().onClick.AddListener(() => { OnClick(gameObject.name); });
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick(string name) {
		switch (name) {
		case "Quit":
			Application.Quit();
			break;
		case "Cancel":
			// Destroying the root removes the whole instantiated dialog.
			Destroy (transform.root.gameObject);
			break;			
		}
	}
}
