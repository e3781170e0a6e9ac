/*
 * Flies a Rigidbody as a hovering craft. Start loads the input mode and the axis mapping, sign and
 * scale that kontrollscript saves in PlayerPrefs. Each FixedUpdate turns gamepad axes, the two
 * CNAbstractController sticks or keys into throttle, yaw, pitch and aileron. It then applies lift
 * and torques, optionally self-levels, and sets the volume and pitch of two engine loops. Crashes,
 * lying inverted or dropping below y -1 call die, whose diecounter countdown zeroes throttle and
 * then reloads the scene.
 */
using UnityEngine;

public class addforce : MonoBehaviour{

    public float throttlerate;
	public float yawrate;
	public float cyclicrate;
	public float selflevelling;
	public CNAbstractController MovementJoystick;
	public CNAbstractController MovementJoystickright;

	float yaw;
	float pitch;
	float aileron;
	string lefthoriz;
	string leftvert;
	string righthoriz;
	string rightvert;
	int lefthoriz_inverse;
	int leftvert_inverse;
	int righthoriz_inverse;
	int rightvert_inverse;
	int lefthoriz_mul;
	int leftvert_mul;
	int righthoriz_mul;
	int rightvert_mul;
	int i;
	/// <summary>
	/// Is 0 while flying; die sets it to 100, and FixedUpdate counts it down to the scene reload.
	/// </summary>
	int diecounter;
	/// <summary>
	/// Holds gamepad throttle at 0 for the first 10 steps. It is never reset, so this happens once
	/// per scene load.
	/// </summary>
	int counter;
	float throttle;
	int keyb_input;
	string[] joystick_spak_namn = {	"lefthoriz",
		"leftvert",
		"righthoriz",
		"rightvert" };

    void  Start (){
		GetComponent<Rigidbody>().maxAngularVelocity = 7.0f;
		// Hacky but works fine
		Physics.gravity = new Vector3(0, -30, 0);



		keyb_input=PlayerPrefs.GetInt("keyboardinput",1);

		if (keyb_input==1){
			GameObject.Find("CNControlCamera").SetActive(true);
		} else {
			GameObject.Find("CNControlCamera").SetActive(false);
		}



		GetComponents<AudioSource>()[0].volume = 0;
		GetComponents<AudioSource>()[1].volume = 0;


		GetComponents<AudioSource>()[0].Play();
		GetComponents<AudioSource>()[1].PlayDelayed(1.0f);
		

		// The stored value is an axis number, e.g. 4 gives "joyaxis04", and that name must exist
		// as an Input Manager axis.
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
		
		// Stored as 100 × the reach seen during calibration (60..100). Dividing the raw axis by
		// it/100 makes that reach read as full travel, e.g. 0.7 / (70/100) = 1.
		lefthoriz_mul=PlayerPrefs.GetInt(joystick_spak_namn[0]+"_multiplicera",100);
		leftvert_mul=PlayerPrefs.GetInt(joystick_spak_namn[1]+"_multiplicera",100);
		righthoriz_mul=PlayerPrefs.GetInt(joystick_spak_namn[2]+"_multiplicera",100);
		rightvert_mul=PlayerPrefs.GetInt(joystick_spak_namn[3]+"_multiplicera",100);





    }
    
    /// <summary>
    /// Repeat calls during the countdown do nothing, so the crash sound plays once and the
    /// countdown is not restarted.
    /// </summary>
    void  die (){

        if (diecounter == 0){

            GetComponents<AudioSource>()[2].Play();
            diecounter = 100;
			GetComponent<Rigidbody>().maxAngularVelocity = 99.0f;
			GetComponent<Rigidbody>().drag = 0.1f;
			GetComponent<Rigidbody>().angularDrag = 0.1f;
        }
    }

    /// <summary>
    /// Only horizontal impact speed counts: x and z of the relative velocity are checked and y is
    /// ignored, so a straight vertical touchdown never kills here.
    /// </summary>
    void  OnCollisionEnter ( Collision collision  ){
		float up;
		up = transform.up.y;
		float kollisionsdamage;
		kollisionsdamage=5;
		// Upright means transform.up.y ≥ 0.8, a tilt under about 37°. For example, a sideways hit
		// at 8 units/s kills when tilted but not when upright.
		if (up>=0.8){	// Flar sig att landa
			kollisionsdamage=11;
		}


		float xx;
		xx = collision.relativeVelocity.x;
		if (xx<0){
		    xx=-xx;
		}
		float zz;
		zz = collision.relativeVelocity.z;
		if (zz<0){
		    zz=-zz;
		}


        if (xx>kollisionsdamage || zz>kollisionsdamage){
            die ();
        }
    }


    /// <summary>
    /// Any ongoing contact while tilted 90° or more (up.y ≤ 0) kills the craft.
    /// </summary>
    void  OnCollisionStay ( Collision collision  ){
		float up;
		up = transform.up.y;

		if (up<=0){
		  die ();
		}
		
		
		
    }

    void  FixedUpdate (){

		

		// In FixedUpdate, Time.deltaTime is the fixed step, so delta is 1.2 at a 0.02 s step and
		// scales forces to a per-1/60-second rate.
		float delta = Time.deltaTime*60;

		
		int stabilizer,rates;
		
		
		
		// GetInt without a default returns 0 when unset. An unset stabilizer therefore means
		// self-levelling with a fixed cyclic gain, and an unset rates gives ratef 0.5.
		stabilizer = PlayerPrefs.GetInt("stabilizer");
		rates = PlayerPrefs.GetInt("rates");
		float ratef;
		ratef = (rates+1)/2.0f; // 0.5 - 1

		

		

		

		if (keyb_input==0){
          

			if (counter<10){
				throttle=0;
				counter++;
			} else {

				throttle=Input.GetAxis(leftvert) / (leftvert_mul/100.0f);

				if (throttle>1){
				    throttle=1;
				}
				if (throttle<-1){
				    throttle=-1;
				}




				
				if (leftvert_inverse==1){
				    throttle=-throttle;
				}
				
				int throttlezero;
				throttlezero=PlayerPrefs.GetInt("throttlezero",0);
				
				// With throttlezero 1, the stick range -1..1 maps to 0..1 (bottom 0, centre 0.5);
				// otherwise the lower half of the stick is idle.
				if (throttlezero==1) {	// CENTER
					throttle=throttle/2 + 0.5f;
				} else {
					if (throttle<=0){
						throttle=0;
					}
				}

            }


		



			

		}
		
		
		
		if (keyb_input==1){
			throttle=MovementJoystick.GetAxis("Vertical");
			if (throttle>1){
			    throttle=1;
			}
			if (throttle<-1){
			    throttle=-1;
			}
			throttle=throttle/2 + 0.5f;
		}
		
		if (keyb_input==2){
			// Keyboard throttle persists between steps and moves 0.02 per step, taking 50 steps
			// from idle to full.
			if (Input.GetKey(KeyCode.W) && throttle<1){
				throttle=throttle + 0.02f;
			}
			if (Input.GetKey(KeyCode.S) && throttle>0){
				throttle=throttle - 0.02f;
			}
		}





        if (diecounter>0){
            diecounter--;
            throttle = 0;

            if (diecounter == 1){
                // Reached on the 99th step after die sets 100.
                Application.LoadLevel (Application.loadedLevel);
            }
        }


		//To prevent too much glitching at top of map, we cut control off at 60 yards, but not force.
		if (GetComponent<Rigidbody>().transform.position.y<60){
			// Lift acts along the craft's local up; e.g. throttle 0.5, throttlerate 10 and delta
			// 1.2 give a force of 6.
			GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * throttle * throttlerate * delta);
		}



		
		if (keyb_input==0){
		  // Negated here and again when lefthoriz_inverse is 1, so with the default inversion the
		  // raw axis sign is kept.
		  yaw = -Input.GetAxis(lefthoriz)  / (lefthoriz_mul/100.0f);
		  
		  if (yaw>1){
		      yaw=1;
		  }
		  if (yaw<-1){
		      yaw=-1;
		  }
		  
		  
		  
		  if (lefthoriz_inverse==1){
		      yaw=-yaw;
		  }
		  
		  
		  if (PlayerPrefs.GetInt("deadzone",1)==1) { // TA BORT DEADZONEN?
		      if (yaw>-0.08 && yaw<0.08){
		          yaw=0;
		      }
		  }
		}
		
		
		if (keyb_input==1){
			yaw=MovementJoystick.GetAxis("Horizontal");
			if (yaw>1){
			    yaw=1;
			}
			if (yaw<-1){
			    yaw=-1;
			}
		}
		
		if (keyb_input==2){
			yaw=Input.GetAxis("LeftHorizontal");
		}
		
		
		
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.up * yaw * yawrate * ratef * delta);
		
		
		
		
		// pitch
		if (keyb_input==0){
		  pitch = Input.GetAxis(rightvert) / (rightvert_mul/100.0f);
		  
		  if (pitch>1){
		      pitch=1;
		  }
		  if (pitch<-1){
		      pitch=-1;
		  }
		  
		  if (rightvert_inverse==1){
		      pitch=-pitch;
		  }
		  
		  if (PlayerPrefs.GetInt("deadzone",1)==1) { // TA BORT DEADZONEN
		      if (pitch>-0.08 && pitch<0.08){
		          pitch=0;
		      }
		  }
		}
		

		
		if (keyb_input==1){
			pitch=MovementJoystickright.GetAxis("Vertical");
			if (pitch>1){
			    pitch=1;
			}
			if (pitch<-1){
			    pitch=-1;
			}
		}
		
		if (keyb_input==2){
			pitch=Input.GetAxis("RightVertical");
		}
		
		
		/// AILERON
		
		if (keyb_input==0){
		  aileron = Input.GetAxis(righthoriz) / (righthoriz_mul/100.0f);
		  
		  if (aileron>1){
		      aileron=1;
		  }
		  if (aileron<-1){
		      aileron=-1;
		  }
		  
		  
		  
		  if (righthoriz_inverse==1){
		      aileron=-aileron;
		  }
		  
		  if (PlayerPrefs.GetInt("deadzone",1)==1) { // TA BORT DEADZONEN
		      if (aileron>-0.08 && aileron<0.08){
		          aileron=0;
		      }
		  }
		}
		
		
		if (keyb_input==1){
			aileron=-MovementJoystickright.GetAxis("Horizontal");
			if (aileron>1){
			    aileron=1;
			}
			if (aileron<-1){
			    aileron=-1;
			}
		}
		
		if (keyb_input==2){
			aileron=-Input.GetAxis("RightHorizontal");
		}
		



		
		




        // With stabilizer 0, the cyclic gain is a fixed 0.22, so torque grows linearly with the
        // stick. Otherwise the gain is 0.4 × |stick|, so stick 0.5 gives 0.5 × 0.2 = 0.1 against
        // 0.4 at full stick.
        float xpitch = 0.22f;
        float xroll = 0.22f;

        if (stabilizer != 0) {
            xpitch = pitch * 0.4f;
            xroll = aileron * 0.4f;

            if (xpitch<0) {
                xpitch=-xpitch;
            }

            if (xroll<0) {
                xroll=-xroll;
            }
        }

        

        GetComponent<Rigidbody>().AddRelativeTorque(Vector3.right * pitch * xpitch * cyclicrate * ratef * delta);
		GetComponent<Rigidbody>().AddRelativeTorque(Vector3.forward * aileron * xroll * cyclicrate * ratef * delta);




		//Self leveling
		if (stabilizer == 0) {
			// localEulerAngles run 0..360, so 180..358 is a tilt of (360 − angle) one way and
			// 2..180 a tilt the other way; within 2° of level nothing is applied. Strength is p =
			// (tilt + 2) / 30, e.g. z = 20 gives 22/30 ≈ 0.73, pushing back toward 0.
			if (transform.localEulerAngles.z > 180) {

				if (transform.localEulerAngles.z < 358) {
					float p;
					p =  ((360.0f - transform.localEulerAngles.z)+2.0f)/30.0f;
					GetComponent<Rigidbody>().AddRelativeTorque (0,0, selflevelling * p * delta);
				}
			}
			if (transform.localEulerAngles.z > 2) {
				if (transform.localEulerAngles.z < 180) {
				    
				    float p;
				    p =  (transform.localEulerAngles.z+2.0f)/30.0f;
					GetComponent<Rigidbody>().AddRelativeTorque (0,0, -selflevelling * p * delta);
				}
			}

			if (transform.localEulerAngles.x > 180) {

				if (transform.localEulerAngles.x < 358) {
					float p;
					p =  ((360.0f - transform.localEulerAngles.x)+2.0f)/30.0f;
					GetComponent<Rigidbody>().AddRelativeTorque (selflevelling * p * delta, 0, 0);
				}
			}
			if (transform.localEulerAngles.x > 2) {
				if (transform.localEulerAngles.x < 180) {
				    
				    float p;
				    p =  (transform.localEulerAngles.x+2.0f)/30.0f;
					GetComponent<Rigidbody>().AddRelativeTorque (-selflevelling * p * delta, 0, 0);
				}
			}
		
		

		}









		if (GetComponent<Rigidbody>().transform.position.y<-1){
			die();
		}



		float stress=0;

		if (throttle>0.1f){
			stress = throttle-0.1f;
		}




		float mixer1=0;
		float mixer2=0;
		if (yaw>0){
			mixer1 = yaw * 0.3f;
			mixer2 = 0;
		} else {
			mixer1 = 0;
			mixer2 = -yaw * 0.3f;
		}

		// Maps |pitch| to 0.5..0.7. For example, throttle 1 with pitch and yaw at 0 gives volume
		// 0.9 × 0.5 = 0.45 and sound pitch 1 × 0.7 × 0.5 + 0.6 = 0.95.
		float sideforce;
		sideforce = pitch * 0.4f;
		if (sideforce<0){
			sideforce=-sideforce;
		}
		sideforce=sideforce*0.5f + 0.5f;

		GetComponents<AudioSource>()[0].volume = stress * sideforce;
		GetComponents<AudioSource>()[0].pitch = throttle * 0.7f*sideforce + 0.6f + mixer1;

		sideforce = aileron * 0.4f;
		if (sideforce<0){
			sideforce=-sideforce;
		}
		sideforce=sideforce*0.5f + 0.5f;

		GetComponents<AudioSource>()[1].volume = stress * sideforce;
		GetComponents<AudioSource>()[1].pitch = throttle * 0.7f*sideforce + 0.6f + mixer2;






    }
}
