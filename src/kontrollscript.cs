/*
 * Calibrates four sticks from the 20 axes named "joyaxis0" + 1..20. From frame 20 on, Update sums
 * each axis's frame-to-frame movement in dx and moves label Text1..Text20 to show its position.
 * Each ClickButton takes the most deflected axis among those moved more than 0.2 since the last
 * click. It saves that axis's number, sign and reach under the next joystick_spak_namn key, and
 * after four clicks scene 0 loads once paus runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class kontrollscript : MonoBehaviour {
	
	public Sprite[] bild = new Sprite[5];
	int spaknummer;
	int paus;
	public string[] joystick_spak_namn = {	"lefthoriz",
		"leftvert",
		"righthoriz",
		"rightvert" };


	float xpos;
	float xpos_max;
	float objekt_xpos_max;
	int objekt_max_axisnummer;
	/// <summary>
	/// Indexed by axis number 1..20; slot 0 is unused.
	/// </summary>
	float[] oldxpos = new float[21];
	float[] dx = new float[21];
	bool inverterat;
	int objekt_xpos_invertera;
	int wait_a_while;

	// Use this for initialization
	void Start () {	
	}

	// Update is called once per frame
	void Update () {
		wait_a_while++;
		if (wait_a_while==20){
			for (int axisnummer = 1; axisnummer <= 20; axisnummer++) {
				string tempstring = "joyaxis0" + axisnummer.ToString();
				xpos = Input.GetAxis(tempstring);
				oldxpos[axisnummer]=xpos;
			}
		}

		if (wait_a_while>20){
			for (int axisnummer = 1; axisnummer <= 20; axisnummer++) {
				string tempstring = "joyaxis0" + axisnummer.ToString();
				xpos = Input.GetAxis(tempstring);
				
				float dxpos;
				dxpos=oldxpos[axisnummer]-xpos;
				if (dxpos<0){
					dxpos=-dxpos;
				}
				
				// Per-frame changes under 0.01, or of 0.95 and more, are not counted.
				if (dxpos>0.01 && dxpos < 0.95){
					dx[axisnummer]=dx[axisnummer]+dxpos;
				}
				
				oldxpos[axisnummer]=xpos;
				
				string axisnamn="Text" + axisnummer.ToString();
				GameObject.Find(axisnamn).transform.localPosition = new Vector3(-210+axisnummer*20,-210+xpos*40,0);
				
				if (axisnummer!=objekt_max_axisnummer){
					// && binds before ||, so any axis above 0.9 is shown lighter, while one below
					// -0.9 is shown lighter only if its dx exceeds 0.2.
					if (xpos>0.9 || xpos<-0.9 && dx[axisnummer]>0.2){
						GameObject.Find(axisnamn).GetComponent<Text>().color=new Color32(99,99,99,255);
						
					} else {
						GameObject.Find(axisnamn).GetComponent<Text>().color=new Color32(44,44,44,255);
					}
					
				}
			}
		}
		if (paus>0){
			paus--;
		}
		
		if (paus==1){	// Ga till loading screen
			
			Application.LoadLevel (0);
		}
	}


	public void ClickButton(){
		
		xpos_max=-1;
		for (int axisnummer = 1; axisnummer <= 20; axisnummer++) {
			string tempstring = "joyaxis0" + axisnummer.ToString();
			xpos = Input.GetAxis (tempstring);
			inverterat=false;
			if (xpos<0){
				xpos=-xpos;
				inverterat=true;
			}
			
			// Magnitudes are ≥ 0, so xpos_max leaves -1 only if some axis qualified. Clearing
			// every dx means the next stick must be moved after this click.
			if (xpos>=xpos_max && dx[axisnummer]>0.2){
				xpos_max=xpos;
				objekt_xpos_max=xpos;
				objekt_max_axisnummer=axisnummer;
				
				if (inverterat){
					objekt_xpos_invertera=1;
				} else {
					objekt_xpos_invertera=0;
				}
			}
			dx[axisnummer]=0;
		}
		if (xpos_max<0){	// no axis moved enough
			return;
		}
		
		GameObject.Find("Image").GetComponent<Image>().sprite = bild[spaknummer+1];
		
		PlayerPrefs.SetInt(joystick_spak_namn[spaknummer],objekt_max_axisnummer);
		PlayerPrefs.SetInt(joystick_spak_namn[spaknummer]+"_invertera",objekt_xpos_invertera);
		
		// förstärkning

		int multiplicera;

		// For example, a reach of 0.73 saves 73, and anything under 60 saves 60.
		multiplicera=(int)(objekt_xpos_max*100);
		if (multiplicera<=60){
			multiplicera=60;
		}

		PlayerPrefs.SetInt(joystick_spak_namn[spaknummer]+"_multiplicera",multiplicera);

		
		string axisnamn="Text" + objekt_max_axisnummer.ToString();
		
		GameObject.Find(axisnamn).GetComponent<Text>().color=new Color32(33,88,33,255);
		
		spaknummer++;
		if (spaknummer>=4){
			GameObject.Find("Button").SetActive(false);
			paus=60;
		}
		
		
	}



}
