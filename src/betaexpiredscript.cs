using UnityEngine;

public class betaexpiredscript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (Input.GetKeyDown (KeyCode.F12)) {
			// F12 wipes every saved preference, including the stored serial and code.
			PlayerPrefs.DeleteAll();
		}


		if (Input.GetKeyDown("escape"))
		{
			Application.Quit();
		}



	}
}
