/*
 * Runs the main menu. Start resets time and audio, aims the quality spinner at the current level,
 * relabels the input, throttle-zero and deadzone buttons from PlayerPrefs, and loads the axis
 * mapping that addforce uses. Update eases the spinner toward kvalitetadd × 60 degrees and moves
 * two stick images to mirror the mapped axes. ClickButton takes a button id and loads scenes,
 * flips or cycles those settings and relabels them, steps the quality level, toggles the help
 * image or quits.
 */
using UnityEngine;
using UnityEngine.UI;

public class menu_guimanagerscript : MonoBehaviour {
	
	int kvalitet;
	int kvalitetadd;
	float spinner_gradtal;
	int keyb_input;
	int throttle_zero;
	public Sprite loadingbild = new Sprite();
	public Sprite logoimage;
	public Sprite helpscreenimage;
	public Sprite helpscreenimage_xbox;
	bool helpscreen;
	

	string[] joystick_spak_namn = {	"lefthoriz",
		"leftvert",
		"righthoriz",
		"rightvert" };
	
	int i;
	string lefthoriz;
	string leftvert;
	string righthoriz;
	string rightvert;
	int lefthoriz_inverse;
	int leftvert_inverse;
	int righthoriz_inverse;
	int rightvert_inverse;
	
	/// <summary>
	/// Labels the input mode and dims the setup, throttle-zero and deadzone buttons to alpha 0.3
	/// unless the mode is 0; addforce reads throttlezero and deadzone only in mode 0.
	/// </summary>
	void update_inputbutton(){
		keyb_input=PlayerPrefs.GetInt("keyboardinput",1);
		if (keyb_input==0){
			GameObject.Find("button_inputselect").transform.FindChild("Text").GetComponent<Text>().text="Input: Xbox/USB Controller";
			GameObject.Find("button_setup").GetComponent<CanvasGroup>().alpha=1f;
			GameObject.Find("button_throttlezeroselect").GetComponent<CanvasGroup>().alpha=1f;
			GameObject.Find("button_deadzone").GetComponent<CanvasGroup>().alpha=1f;

		}
		
		if (keyb_input==1){
			GameObject.Find("button_inputselect").transform.FindChild("Text").GetComponent<Text>().text="Input: Touchscreen controls";
			GameObject.Find("button_setup").GetComponent<CanvasGroup>().alpha=0.3f;
			GameObject.Find("button_throttlezeroselect").GetComponent<CanvasGroup>().alpha=0.3f;
			GameObject.Find("button_deadzone").GetComponent<CanvasGroup>().alpha=0.3f;
		}
		
		if (keyb_input==2){
			// ClickButton's cycle produces only 0 and 1, so this label shows only when PlayerPrefs
			// already holds 2.
			GameObject.Find("button_inputselect").transform.FindChild("Text").GetComponent<Text>().text="Input: Keyboard\r\n(Absolutely not recommended)";
			GameObject.Find("button_setup").GetComponent<CanvasGroup>().alpha=0.3f;
			GameObject.Find("button_throttlezeroselect").GetComponent<CanvasGroup>().alpha=0.3f;
			GameObject.Find("button_deadzone").GetComponent<CanvasGroup>().alpha=0.3f;
		}
		
		
	}

	/// <summary>
	/// Value 1 is labelled "zero at bottom" because addforce then maps stick input -1..1 to
	/// throttle 0..1.
	/// </summary>
	void update_throttlezerobutton(){
		throttle_zero=PlayerPrefs.GetInt("throttlezero",0);
			if (throttle_zero==1){
				GameObject.Find("button_throttlezeroselect").transform.FindChild("Text").GetComponent<Text>().text="Throttle\r\nzero at\r\nbottom";
			} else {
				GameObject.Find("button_throttlezeroselect").transform.FindChild("Text").GetComponent<Text>().text="Throttle\r\nzero at\r\ncenter";
			}
	}

	void update_deadzonebutton(){
		int deadzone;
		// Defaults to 1 (on), matching the default in addforce.
		deadzone=PlayerPrefs.GetInt("deadzone",1);
		if (deadzone==1){
			GameObject.Find("button_deadzone").transform.FindChild("Text").GetComponent<Text>().text="Dead\r\nzone\r\nis on";
		} else {
			GameObject.Find("button_deadzone").transform.FindChild("Text").GetComponent<Text>().text="Dead\r\nzone\r\nis off";
		}
	}



	void Start (){
		// Time scale and audio pause are global and persist across scene loads, so they are reset
		// here.
		Time.timeScale = 1;
		AudioListener.pause=false;

		// kvalitetadd starts at the current level and turns the spinner 60° per level, plus a
		// fixed 120° offset.
		kvalitetadd=QualitySettings.GetQualityLevel();
		spinner_gradtal=kvalitetadd*60;
		GameObject.Find("quality_spinner").GetComponent<Image>().transform.rotation = Quaternion.Euler(0, 0, spinner_gradtal+120);

		update_inputbutton();
		update_throttlezerobutton();
		update_deadzonebutton();
		
		
		i=PlayerPrefs.GetInt(joystick_spak_namn[0],1);
		lefthoriz="joyaxis0"+i.ToString();
		
		i=PlayerPrefs.GetInt(joystick_spak_namn[1],2);
		leftvert="joyaxis0"+i.ToString();
		
		i=PlayerPrefs.GetInt(joystick_spak_namn[2],4);
		righthoriz="joyaxis0"+i.ToString();
		
		i=PlayerPrefs.GetInt(joystick_spak_namn[3],5);
		rightvert="joyaxis0"+i.ToString();
		
		
		lefthoriz_inverse=PlayerPrefs.GetInt(joystick_spak_namn[0]+"_invertera",1);
		leftvert_inverse=PlayerPrefs.GetInt(joystick_spak_namn[1]+"_invertera",1);
		righthoriz_inverse=PlayerPrefs.GetInt(joystick_spak_namn[2]+"_invertera",1);
		rightvert_inverse=PlayerPrefs.GetInt(joystick_spak_namn[3]+"_invertera",1);
		
		
	}
	
	void Update () {
		
		
		
		float kvalitet_gradtal;
		kvalitet_gradtal= kvalitetadd*60;
		
		float spinner_steg;
		// Moves 1/11 of the remaining angle each frame; e.g. going from 0 toward 60, the first
		// step is about 5.5° and later steps are smaller.
		spinner_steg=(kvalitet_gradtal-spinner_gradtal)/11;
		
		spinner_gradtal=spinner_gradtal+spinner_steg;

		
		
		
		
		GameObject.Find("quality_spinner").GetComponent<Image>().transform.rotation = Quaternion.Euler(0, 0, spinner_gradtal+120);
		
		
		
		float leftvertical;
		// Inversion is applied, but not the _multiplicera scale or the deadzone, so the preview
		// shows raw travel.
		leftvertical=Input.GetAxis(leftvert);
		
		if (leftvert_inverse==1){
			leftvertical=-leftvertical;
		}
		
		float lefthorizontal;
		lefthorizontal=Input.GetAxis(lefthoriz);
		
		if (lefthoriz_inverse==1){
			lefthorizontal=-lefthorizontal;
		}
		
		
		float rightvertical;
		rightvertical=Input.GetAxis(rightvert);
		if (rightvert_inverse==1){
			rightvertical=-rightvertical;
		}
		
		float righthorizontal;
		righthorizontal=Input.GetAxis(righthoriz);
		if (righthoriz_inverse==1){
			righthorizontal=-righthorizontal;
		}
		
		// Each image sits at a fixed offset and travels ±4 units with its stick.
		Vector3 leftstick_position = new Vector3(-lefthorizontal*4-20.5f, leftvertical*4-16,0);
		Vector3 rightstick_position = new Vector3(-righthorizontal*4+8.5f, rightvertical*4-27,0);
		
		GameObject.Find("joy_stick_left").GetComponent<Image>().transform.localPosition = leftstick_position;
		GameObject.Find("joy_stick_right").GetComponent<Image>().transform.localPosition = rightstick_position;
		
		
		

	}

	public void ClickButton(string buttonID) {
		
		if (buttonID=="setup"){
			Application.LoadLevel(1);
		}
		
		if (buttonID=="desert"){
			GameObject.Find("button_desert").GetComponent<Image>().sprite = loadingbild;
			Application.LoadLevel(2);
		}
		
		if (buttonID=="island"){
			GameObject.Find("button_island").GetComponent<Image>().sprite = loadingbild;
			Application.LoadLevel(3);
		}
		
		if (buttonID=="meadow"){
			GameObject.Find("button_meadow").GetComponent<Image>().sprite = loadingbild;
			Application.LoadLevel(4);
		}
		
		// Wraps to 0 above 1, so the button alternates between gamepad and touchscreen.
		if (buttonID=="inputselect"){
			keyb_input=PlayerPrefs.GetInt("keyboardinput",1);
			keyb_input++;
			if (keyb_input>1){
				keyb_input=0;
			}
			PlayerPrefs.SetInt("keyboardinput",keyb_input);
			update_inputbutton();
		}
		
		if (buttonID=="throttlezeroselect"){
			throttle_zero=PlayerPrefs.GetInt("throttlezero",0);
			if (throttle_zero==1){
				throttle_zero=0;
			} else {
				throttle_zero=1;
			}
			PlayerPrefs.SetInt("throttlezero",throttle_zero);
			update_throttlezerobutton();
		}
		
		if (buttonID=="deadzone"){
			int deadzone;
			deadzone=PlayerPrefs.GetInt("deadzone",1);
			if (deadzone==1){
				deadzone=0;
			} else {
				deadzone=1;
			}
			PlayerPrefs.SetInt("deadzone",deadzone);
			update_deadzonebutton();
		}
		
		
		// kvalitetadd keeps growing while the level wraps with %6, so the spinner keeps turning
		// forward. Going from 5 to 6 selects level 0 and turns the spinner to 360°, which looks
		// like 0°.
		if (buttonID=="quality_spinner"){
			kvalitetadd++;
			kvalitet=kvalitetadd%6;
			
			// The true argument also applies the expensive changes, such as anti-aliasing.
			QualitySettings.SetQualityLevel (kvalitet, true);
		}
		
		// Each call flips between helpscreenimage and logoimage.
		if (buttonID=="help"){
			helpscreen=!helpscreen;
			if (helpscreen){
				GameObject.Find("Image").GetComponent<Image>().sprite = helpscreenimage;
			} else {
				GameObject.Find("Image").GetComponent<Image>().sprite = logoimage;
			}
		}
		
		if (buttonID=="quit"){
			
			
			Application.Quit();
		}
		
	}

}
