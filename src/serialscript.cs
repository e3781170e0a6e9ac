/*
 * Keeps a random serial in PlayerPrefs and accepts a typed code derived from it. Start creates the
 * serial once, and OnEnterserial saves a matching code and loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class serialscript : MonoBehaviour {

	int serial;
	int code;


	void Start (){

		serial=PlayerPrefs.GetInt("serial",-1);
		if (serial==-1){
			// Gives 30201..1030200, so it never equals the -1 "unset" marker.
			serial = Random.Range(0,1000000)+30201;
			PlayerPrefs.SetInt ("serial", serial);
		}


		GameObject.Find ("Texten").GetComponent<Text>().text="serial: "+serial.ToString();


	}

	public void OnEnterserial () {
		string codeS = GameObject.Find("InputField").transform.FindChild("Text").GetComponent<Text>().text;
		bool didItWork = int.TryParse (codeS,out code);
		if (didItWork){
			didItWork=true;
		}
		if (code==(serial+341) * 3 + 1061){
			PlayerPrefs.SetInt ("code", code);
			Application.LoadLevel(0);
		}
	}



	void Update () {

		if (Input.GetKeyDown("escape"))
		{
			Application.Quit();
		}
	}

}
