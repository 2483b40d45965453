/*
 * Drives the player car each frame: Update reads one input scheme (tilt, on-screen wheel or arrow
 * buttons on Android, keyboard arrows elsewhere), writes the rigidbody velocity with the static
 * speed on x and steering on z, and moves speed between normalSpeed and boostSpeed. Trigger
 * pickups add coin and near-miss scores, add countdown time, or start a timed booster that
 * switches off collisions between layers 8 and 9. An enemy-car crash outside a boost clears
 * controls, and ShowLevelFail then disables this component. The static fields share state with
 * other scripts; Start resets BoosterIs, AccelwithUP and firstRun and registers mee.
 */
using System;
using System.Collections;
using UnityEngine;

public class carControlls : MonoBehaviour
{
	private float brakeSpeed;

	private float prevSpeed;

	private float currentSpeed;

	private float isBoosting;

	public GameObject wheelFLTrans;

	public GameObject wheelFRTrans;

	public GameObject wheelRLTrans;

	public GameObject WheelRRTrans;

	private float tiltAngleZ;

	private Quaternion rotationd; 

	/// <summary>
	/// Forward speed shared across scripts. It is the x velocity, the wheel spin in degrees per
	/// frame, and is kept at most boostSpeed while accelerating and at least normalSpeed while
	/// coasting.
	/// </summary>
	public static float speed = 0.1f;

	/// <summary>
	/// Start overwrites this with {12, 30, 15, 30}. Update reads only index 0, the cap on
	/// EnemyCarSpeed while accelerating, and index 1, its floor otherwise.
	/// </summary>
	public int[] enemyCarSpeedArray;

	/// <summary>
	/// Cap on speed and the forward force while accelerating. It starts at 60, is 150 during a
	/// booster, and is restored from acualBoostSpeed afterwards.
	/// </summary>
	private float boostSpeed = 60f;
	[HideInInspector]
	public static float EnemyCarSpeed;
	public bool controls;
	int NSpeed;
	/// <summary>
	/// Set in Start to the instance that started last, so other scripts can reach it.
	/// </summary>
	public static carControlls mee;

	/// <summary>
	/// Floor on speed while coasting: 20 at first, 150 during a booster and 35 after one ends.
	/// </summary>
	private float normalSpeed = 20f;

	/// <summary>
	/// Scales accelerometer x into sideways velocity; Start raises it to 40.
	/// </summary>
	private float tiltamount = 30f;

	public static bool AccelwithUP;

	private bool DccelWithDown;

	/// <summary>
	/// Holds "Right", "Left" or "Null". The end of Update eases yaw back toward 90 degrees while it
	/// is not "Null".
	/// </summary>
	private string ReleasedButtonIs = "Null";

	public static bool firstRun;

	private Vector3 temp;

	public GameObject Carbody;

	public GameObject CubeLeftt;

	public GameObject CubeRightt;

	public GameObject CubeNormall;

	public GameObject CarCam_obj;

    public AudioClip crashsound;

    public AudioClip skidsound;

    public AudioClip coinsound;

    public AudioClip enginesound;

    public AudioClip levelfailsound;
 
    GameObject coinsobj;

    GameObject skidobj;

    GameObject crashsoundobj;
	private Vector3 temForward;

	public static int totalOverTakes;

	public int CloseOverTakes;

	private int BonusScore;

	public float levelScore;

	public float LevelDistance;

	public static bool BoosterIs;

	/// <summary>
	/// Set when a booster ends, so Update lowers speed by 0.8 per frame until it is below
	/// boostSpeed again.
	/// </summary>
	private bool slowdownSpeedAfterBooster;

	private GUIText BounsScore_text;

	private Rect temppos;


	GameObject bonusPopup;

	GUITexture a250;

	GUITexture a500;

	GUITexture a1000;

	public GameObject boostereffect;

	/// <summary>
	/// Lets each 20, 40 and 59 second difficulty step fire once; runOnceTime reopens it 2 seconds
	/// later.
	/// </summary>
	private bool runonce = true;

	private float distanceCovered;

	/// <summary>
	/// Holds the boostSpeed to restore after a booster. It grows by 10 per difficulty step, up to
	/// 120.
	/// </summary>
	private float acualBoostSpeed;

	public static bool Ispause;

	/// <summary>
	/// The three GameObject.Find calls look up sound objects by name. Coins, skids and crashes
	/// later use these objects, so the scene must contain them.
	/// </summary>
	private void Start()
	{
		audio.Play();
		blinking=false;
		coinsobj = GameObject.Find("Coinssound");
		skidobj = GameObject.Find("Skidobj");
		crashsoundobj=GameObject.Find("crashpbj");

		CarCam_obj.SetActive(false);
		boostereffect.SetActive (false);
		BoosterIs = false;
		AccelwithUP = false;
		firstRun = false;
		mee = this;
		controls = true;
		tiltamount = 40f;
		acualBoostSpeed = boostSpeed;
		enemyCarSpeedArray = new int[]
		{
			12,
			30,
			15,
			30
		};
	}

	/// <summary>
	/// iTween calls this when the popup's move in BonusCoins finishes. It moves the popup to three
	/// times its current inset y after 0.5 s.
	/// </summary>
	void ShakeComplete()
	{
		print(" shake  : ");
		iTween.MoveTo(bonusPopup.gameObject,iTween.Hash("y",bonusPopup.gameObject.guiTexture.pixelInset.y*3,"time",0.5f,"delay",0.5f));
	}


    public void caranims()
    {
        
    }

	void OnTriggerEnter(Collider obj)
	{
		if (obj.gameObject.tag == "enemycars")
		{
            // The near-miss score is decided 0.3 s later in BonusCoins, from the distance at that
            // moment.
            StartCoroutine(BonusCoins(obj));
		}
		if (obj.gameObject.tag == "Coinss")
		{
			this.levelScore += 10f;
			coinsobj.GetComponent<AudioSource>().clip = this.coinsound;
			coinsobj.GetComponent<AudioSource>().PlayOneShot(this.coinsound);
			// The tag check in BonusCoins gives coins no bonus, but it still reactivates the coin
			// 2 seconds later.
			StartCoroutine(BonusCoins(obj));
			obj.gameObject.SetActive(false);
		}
		if (obj.gameObject.tag == "Boosterr")
		{
			carControlls.BoosterIs = true;
			this.boostSpeed = 150f;
			this.normalSpeed = 150f;
			// boosterdisable turns collisions between layers 8 and 9 back on when the boost ends.
			Physics.IgnoreLayerCollision(8, 9, true);
			StartCoroutine("boosterdisable");
			obj.gameObject.SetActive(false);
			camfollow.BoosterGui.enabled = true;
			boostereffect.SetActive (true);
            camfollow.mee.aireffect.SetActive(true);
			// Lifts every booster pickup 30 units so none can be collected during the boost.
			// boosterdisable lowers them by the same amount.
			foreach(GameObject booster in GameObject.FindGameObjectsWithTag("Boosterr"))
		 {
				booster.gameObject.transform.position = new Vector3 (booster.gameObject.transform.position.x, booster.gameObject.transform.position.y + 30f, booster.gameObject.transform.position.z);
				
		 }
            
		}
		if (obj.gameObject.tag == "Timerr")
		{
			print("hited timerr "+camfollow.displaySeconds2);
			// Adds 20 seconds. If the displayed seconds are over 40 (for example 45), the minute
			// display goes up by one and the seconds are set to 59.
			camfollow.countDownSeconds = camfollow.countDownSeconds + 20;
			if (camfollow.displaySeconds2 > 40)
			{
				camfollow.displayMinutes2++;
				camfollow.displaySeconds2 = 59;
			}
			print("hited timerr "+camfollow.displaySeconds2);
		}
	}

	/// <summary>
	/// A hit from an enemy car outside a boost mutes the engine and clears controls. ShowLevelFail
	/// disables this component 0.5 s later.
	/// </summary>
	private void OnCollisionEnter(Collision collided)
	{
		if (collided.gameObject.tag == "enemycars" && !BoosterIs)
		{
			GetComponent<AudioSource>().volume = 0f;
			stopAllControls();
			StartCoroutine("ShowLevelFail");
		}
	}

	/// <summary>
	/// Same crash path as OnCollisionEnter, but it also plays the crash clip. It does nothing
	/// during a boost.
	/// </summary>
	public void crashpageshow()
	{
		if (!BoosterIs)
		{
			GetComponent<AudioSource>().volume = 0f;
			crashsoundobj.GetComponent<AudioSource>().clip = crashsound;
			crashsoundobj.GetComponent<AudioSource>().PlayOneShot(crashsound);
			stopAllControls();
			StartCoroutine("ShowLevelFail");
		}	
	}

	/// <summary>
	/// completefadout and completefadin name each other as iTween onComplete callbacks. Once one
	/// starts, the booster GUI keeps fading in and out in 0.5 s steps.
	/// </summary>
	public void completefadout()
	{
		iTween.FadeTo(camfollow.BoosterGui.gameObject, iTween.Hash("alpha",0,"time",0.5f,"onComplete","completefadin"));
	}

	public void completefadin()
	{
		iTween.FadeTo(camfollow.BoosterGui.gameObject, iTween.Hash("alpha",1,"time",0.5f,"onComplete","completefadout"));
	}	
	/// <summary>
	/// While true, blinkOut toggles the booster GUI every 0.1 s. Clearing it ends the loop with the
	/// GUI hidden.
	/// </summary>
	public static bool blinking;
	private IEnumerator blinkOut()
	{
		yield return new WaitForSeconds(0.1f);
		if (blinking)
		{
			camfollow.BoosterGui.enabled = !camfollow.BoosterGui.enabled;
			StartCoroutine("blinkOut");
		}else{
			camfollow.BoosterGui.enabled=false;
		}
	}

	/// <summary>
	/// Booster timeline: 8 s with louder, higher-pitched engine audio, then 2.5 s of blinking GUI,
	/// then collisions and speeds are restored. Pickups come back down 6.5 s after that, 17 s after
	/// the pickup in all.
	/// </summary>
	private IEnumerator boosterdisable()
	{
        GetComponent<AudioSource>().volume = 0.8f;
        GetComponent<AudioSource>().pitch = 1.8f;
        yield return new WaitForSeconds(8f);
        GetComponent<AudioSource>().volume = 0.1f;
        GetComponent<AudioSource>().pitch = 1.0f;
        iTween.FadeUpdate(camfollow.BoosterGui.gameObject, iTween.Hash("alpha",0,"time",5f));
		boostereffect.SetActive (false);
        camfollow.mee.aireffect.SetActive(false);
		// blinking is set after blinkOut starts, but blinkOut first waits 0.1 s, so its first
		// check still sees true.
		StartCoroutine("blinkOut");
		blinking = true;
		yield return new WaitForSeconds(2.5f);
		blinking = false;
		Physics.IgnoreLayerCollision(8, 9, false);
		BoosterIs = false;
		enemycarMovement.InboostHited = false;
		// speed may still be near 150 here. Update's slowdown branch brings it below the restored
		// boostSpeed before the normal cap applies again.
		this.slowdownSpeedAfterBooster = true;
		this.boostSpeed = acualBoostSpeed;

		this.normalSpeed = 35f;
		yield return new WaitForSeconds(6.5f);
		
		foreach(GameObject booster in GameObject.FindGameObjectsWithTag("Boosterr"))
		{
			booster.gameObject.transform.position = new Vector3 (booster.gameObject.transform.position.x, booster.gameObject.transform.position.y - 30f, booster.gameObject.transform.position.z);
			
		}
	}

	/// <summary>
	/// Scores a near miss by the distance after 0.3 s. Within 14 units scores 100, within 10 scores
	/// 250, within 9.5 scores 500 and within 7 scores 1000; each later check overwrites the earlier
	/// one, so 8 units ends at 500.
	/// </summary>
	private IEnumerator BonusCoins(Collider obj)
	{
		yield return new WaitForSeconds(0.3f);
		float DistanceIs;
		DistanceIs = Vector3.Distance(transform.position, obj.gameObject.transform.position);
		if (!BoosterIs && this.controls && DistanceIs <= 14f && obj.gameObject.tag != "Coinss")
		{
			this.BonusScore = 100;
			if (DistanceIs <= 10f)
			{
				this.BonusScore = 250;
			}
			if (DistanceIs <= 9.5f)
			{
				this.BonusScore = 500;
			}
			if (DistanceIs <= 7f)
			{
				this.BonusScore = 1000;
			}
			this.CloseOverTakes++;
			carControlls.totalOverTakes++;
			this.levelScore += this.BonusScore;
			// The popup is looked up by a name built from the score, such as "a500", so an object
			// for each of the four scores must exist.
			bonusPopup = GameObject.Find("a" +BonusScore);

			print("coming pointss"+BonusScore);  bonusPopup.gameObject.guiTexture.pixelInset = new Rect(Screen.width /2, Screen.height / 200, Screen.width/10, Screen.height/20);
        temppos=bonusPopup.gameObject.guiTexture.pixelInset;
           iTween.MoveTo(bonusPopup.gameObject,iTween.Hash("y",0.5f,"time",0.5f,"delay",0.00f,"onComplete","ShakeComplete","onCompleteTarget",gameObject));

			}
		yield return new WaitForSeconds (2f);
		// Runs after 2 s in every case; for a coin this brings back the object hidden in
		// OnTriggerEnter.
		obj.gameObject.SetActive(true);
		yield break;
	}

	private void stopAllControls()
	{
		this.controls = false;
	}

	/// <summary>
	/// Disabling the component stops Update. Coroutines that are already running, such as
	/// boosterdisable, keep going.
	/// </summary>
	private IEnumerator ShowLevelFail()
	{
		yield return new WaitForSeconds(0.5f);
		GetComponent<carControlls>().enabled = false;
		
		yield break;
	}

	/// <summary>
	/// After 0.5 s, clears AccelwithUP and takes one Slerp step of pitch toward 0, so the car only
	/// partly levels.
	/// </summary>
	private IEnumerator ShowAccel()
	{
		yield return new WaitForSeconds(0.5f);
		carControlls.AccelwithUP = false;
		this.temForward = base.transform.rotation.eulerAngles;
		this.temForward.x = 0f;
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(this.temForward), Time.deltaTime * 2f);
		yield break;
	}

	/// <summary>
	/// Same as ShowAccel but after 0.8 s, and it clears DccelWithDown.
	/// </summary>
	private IEnumerator StopBrakeEffect()
	{
		yield return new WaitForSeconds(0.8f);
		this.DccelWithDown = false;
		this.temForward = base.transform.rotation.eulerAngles;
		this.temForward.x = 0f;
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(this.temForward), Time.deltaTime * 2f);
		yield break;
	}

	/// <summary>
	/// Yaw targets are 80 for left, 100 for right and 90 for straight. The body also eases toward
	/// the matching marker cube's rotation.
	/// </summary>
	private void rotateVehicleLeft()
	{
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(base.transform.rotation.x, 80f, base.transform.rotation.z), Time.deltaTime * 5f);
		this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeLeftt.transform.rotation, Time.deltaTime * 1f);
	}

	private void rotateVehicleRight()
	{
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(base.transform.rotation.x, 100f, base.transform.rotation.z), Time.deltaTime * 5f);
		this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeRightt.transform.rotation, Time.deltaTime * 1f);
	}

	private void rotateVehicleStraight()
	{
		base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(base.transform.rotation.x, 90f, base.transform.rotation.z), Time.deltaTime * 5f);
		this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeNormall.transform.rotation, Time.deltaTime * 1f);
	}

	/// <summary>
	/// Sideways velocity is -acceleration.x * tiltamount, so a tilt of 0.25 with tiltamount 40
	/// gives z = -10. Tilts inside ±0.05 steer straight.
	/// </summary>
	private void AccelorometerControls()
	{
		this.tiltAngleZ = Input.acceleration.x;
		base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, -this.tiltAngleZ * this.tiltamount);
		if (this.tiltAngleZ >= 0.05f)
		{
			if (this.tiltAngleZ > 1.5f)
			{
				Soundskid();
			}
			base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(base.transform.rotation.x, 100f, base.transform.rotation.z), Time.deltaTime * 5f);
			this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeRightt.transform.rotation, Time.deltaTime * 1f);
		}
		else
		{
			if (this.tiltAngleZ <= -0.05f)
			{
				if (this.tiltAngleZ < -1.5f)
				{
					Soundskid();
				}
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(base.transform.rotation.x, 80f, base.transform.rotation.z), Time.deltaTime * 5f);
				this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeLeftt.transform.rotation, Time.deltaTime * 1f);
			}
			else
			{
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(base.transform.rotation.x, 90f, base.transform.rotation.z), Time.deltaTime * 5f);
				this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeNormall.transform.rotation, Time.deltaTime * 1f);
			}
		}
	}

	private void SteeringControls()
	{
		// Steering works inside z ∈ [-6, 6]; past either edge it only steers back, and steering
		// further out zeroes lateral velocity.
		if (base.gameObject.transform.position.z <= 6f || steerworking.wheelAngle < 0f)
		{
			if (base.gameObject.transform.position.z >= -6f || steerworking.wheelAngle > 0f)
			{
				// Sideways velocity is wheelAngle / 3.5, so an angle of 7 gives 2. A positive
				// angle tilts the body toward CubeLeftt, a negative one toward CubeRightt, with
				// ±0.06 as the dead zone.
				base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, steerworking.wheelAngle / 3.5f);
				this.tiltAngleZ = steerworking.wheelAngle;
				if (this.tiltAngleZ >= 0.06)
				{
					if (this.tiltAngleZ > 1.5f)
					{
						Soundskid();
					}
					this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeLeftt.transform.rotation, Time.deltaTime * 1f);
				}
				else
				{
					if (this.tiltAngleZ <= -0.06f)
					{
						if (this.tiltAngleZ < -1.5f)
						{
							Soundskid();
						}
						this.Carbody.gameObject.transform.rotation = Quaternion.Slerp(this.Carbody.gameObject.transform.rotation, this.CubeRightt.transform.rotation, Time.deltaTime * 1f);
					}
					else
					{
						this.rotateVehicleStraight();
					}
				}
				return;
			}
		}
		base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
	}

	/// <summary>
	/// The first chain only turns the car. The second sets velocity and stops sideways motion past
	/// z -5.1 when moving right and past z 5 when moving left.
	/// </summary>
	private void ArrowControls()
	{
		if (multitouch.mee.right_move)
		{
			this.rotateVehicleRight();
		}
		else
		{
			if (multitouch.mee.left_move)
			{
				this.rotateVehicleLeft();
			}
			else
			{
				this.rotateVehicleStraight();
			}
		}
		if (multitouch.mee.right_move)
		{
			if (base.gameObject.transform.position.z >= -5.1f)
			{
				if (this.tiltAngleZ > 1.5f || this.tiltAngleZ < -1.5f)
				{
					Soundskid();
				}
				base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, -8f);
			}
			else
			{
				base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
			}
		}
		else
		{
			if (multitouch.mee.left_move)
			{
				if (base.gameObject.transform.position.z <= 5f)
				{
					base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 8f);
				}
				else
				{
					base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
				}
			}
			else
			{
				base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
			}
		}
	}

	private IEnumerator runOnceTime()
	{
		yield return new WaitForSeconds(2f);
		this.runonce = true;
		yield break;
	}

	/// <summary>
	/// Does nothing while paused or in help. Ispause is only ever set here, never cleared.
	/// </summary>
	private void Update()
	{
		if(Ispause==false && camfollow.InHelp==false)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if (camfollow.mee.PauseGui.GetScreenRect().Contains(Input.mousePosition) && !camfollow.InHelp)
				{
					print("pausee ");
					Ispause=true;
					// timeScale 0 freezes physics and WaitForSeconds, but Update still runs, which
					// is why the outer check is needed.
					Time.timeScale = 0;
					GetComponent<AudioSource>().volume=0;
					camfollow.mee.PauseHolderr.SetActive(true);
				}
			}

		// Spins each wheel speed degrees per frame, so spin follows both speed and frame rate.
		this.wheelFLTrans.gameObject.transform.Rotate(0f, 0f, carControlls.speed);
		this.wheelFRTrans.gameObject.transform.Rotate(0f, 0f, carControlls.speed);
		this.wheelRLTrans.gameObject.transform.Rotate(0f, 0f, carControlls.speed);
		this.WheelRRTrans.gameObject.transform.Rotate(0f, 0f, carControlls.speed);
		base.gameObject.transform.rotation.Set(0f, 0f, 0f, 0f);
		// At each mark, once and not during a boost, boostSpeed rises by 10 while acualBoostSpeed
		// is under 120, reaching 120 from 60 in six steps. The enemy interval drops by 0.1 while
		// it is above 0.3.
		if (camfollow.displaySeconds == 20 || camfollow.displaySeconds == 40 || camfollow.displaySeconds == 59)
		{
			if (this.runonce && !carControlls.BoosterIs)
			{
				this.runonce = false;
				if (this.acualBoostSpeed < 120f)
				{
					this.boostSpeed += 10f;
					this.acualBoostSpeed += 10f;
				}
				StartCoroutine(this.runOnceTime());
				if (enemycars.mee.timeIntrevalOnAccArj > 0.3f)
				{
					print("dec");
					enemycars.mee.timeIntrevalOnAccArj -= 0.1f;
				}
			}
		}
		if (this.controls)
		{
			// Adds velocity.x / 1000 each frame while controls are on; 50 units/s for 20 frames
			// adds 1.0.
			this.distanceCovered += base.rigidbody.velocity.x / 1000f;
		}
		this.LevelDistance = (float)Math.Round(this.distanceCovered, 1);
		AllPaths.mee.sppedtext.text = string.Empty;
		AllPaths.mee.oboxx2.fontSize=Screen.width/35;
		AllPaths.mee.oboxx2.text = this.levelScore.ToString() + "$";
		AllPaths.mee.oboxx.fontSize=Screen.width/35;
		AllPaths.mee.oboxx.text = this.LevelDistance.ToString() + "kms";
			// On Android, controlNum 0 uses tilt, 1 the wheel (only while held) and 2 the arrows.
			// With 1 and the wheel released, velocity is left unchanged that frame.
			if (Application.platform == RuntimePlatform.Android)
			{
				if (OptionGui_page.controlNum == 0)
				{
					this.AccelorometerControls();
				}
				else
				{
					if (steerworking.mee.wheelBeingHeld && OptionGui_page.controlNum == 1)
					{
						this.SteeringControls();
					}
					else
					{
						if (OptionGui_page.controlNum == 2)
						{
							this.ArrowControls();
						}
					}
				}
			}
			else
			{
				// Remembers which arrow was released so the yaw easing at the end of Update runs.
				if (Input.GetKeyUp(KeyCode.RightArrow))
				{
					this.ReleasedButtonIs = "Right";
					this.rotateVehicleStraight();
				}
				if (Input.GetKeyUp(KeyCode.LeftArrow))
				{
					this.ReleasedButtonIs = "Left";
					this.rotateVehicleStraight();
				}
				if (Input.GetKey(KeyCode.RightArrow))
				{
					if (base.gameObject.transform.position.z >= -5.1f)
					{
						base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, -8f);
						this.rotateVehicleRight();
						Soundskid();
					}
					else
					{
						base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
					}
				}
				else
				{
					if (Input.GetKey(KeyCode.LeftArrow))
					{
						if (base.gameObject.transform.position.z <= 5f)
						{
							base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 8f);
							this.rotateVehicleLeft();
							Soundskid();
						}
						else
						{
							base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
						}
					}
					else
					{
						base.rigidbody.velocity = new Vector3(carControlls.speed, -2f, 0f);
					}
				}
				// These only set the flags for the pitch effects. The speed change comes from
				// multitouch.accelG and deAccelG.
				if (Input.GetKeyDown(KeyCode.UpArrow))
				{
					carControlls.AccelwithUP = true;
				}
				else
				{
					if (Input.GetKeyDown(KeyCode.DownArrow))
					{
						this.DccelWithDown = true;
					}
				}
			}
			// While accelerating, speed rises 1 per frame in a boost or 0.09 otherwise, capped at
			// boostSpeed; from 20 to a cap of 60 takes about 445 frames. The post-booster slowdown
			// takes priority.
			if (multitouch.accelG && this.controls)
			{
				carControlls.firstRun = false;
				if (this.slowdownSpeedAfterBooster)
				{
					carControlls.speed -= 0.8f;
					if (carControlls.speed < this.boostSpeed)
					{
						this.slowdownSpeedAfterBooster = false;
					}
				}
				else
				{
					if (carControlls.BoosterIs)
					{
						carControlls.speed += 1f;
					}
					else
					{
						carControlls.speed += 0.09f;
					}
					if (this.boostSpeed < carControlls.speed)
					{
						carControlls.speed = this.boostSpeed;
					}
				}
				// Enemy speed rises 0.1 per frame, capped at 12 (index 0) outside a boost.
				carControlls.EnemyCarSpeed += 0.1f;
				if (this.enemyCarSpeedArray[0] < carControlls.EnemyCarSpeed && !carControlls.BoosterIs)
				{
					carControlls.EnemyCarSpeed = this.enemyCarSpeedArray[0];
				}
				if (base.rigidbody.velocity.x <= this.boostSpeed)
				{
					base.rigidbody.AddForce(new Vector3(this.boostSpeed, 2f, 0f));
				}
				// ShowAccel starts again on every frame this runs, so the flag clears 0.5 s after
				// the first one finishes.
				if (carControlls.AccelwithUP)
				{
					StartCoroutine("ShowAccel");
					this.temForward = base.transform.rotation.eulerAngles;
					this.temForward.x = -3f;
					base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(this.temForward), Time.deltaTime * 2f);
				}
			}
			else
			{
				if (this.controls)
				{
					// Braking lowers speed by 0.5 per frame with a floor of 5. If actual x
					// velocity is at or below 5, enemy speed is reset to index 1 and the car is
					// pushed forward.
					if (multitouch.deAccelG)
					{
						carControlls.speed -= 0.5f;
						if (5f > carControlls.speed)
						{
							carControlls.speed = 5f;
						}
						if (base.rigidbody.velocity.x <= 5f)
						{
							carControlls.speed = 5f;
							carControlls.EnemyCarSpeed = this.enemyCarSpeedArray[1];
							base.rigidbody.AddForce(new Vector3(this.normalSpeed, 2f, 0f));
						}
						if (this.DccelWithDown)
						{
							StartCoroutine("StopBrakeEffect");
							this.temForward = base.transform.rotation.eulerAngles;
							this.temForward.x = 3f;
							base.transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.Euler(this.temForward), Time.deltaTime * 2f);
						}
					}
					else
					{
						// Coasting lowers speed by 0.1, but it never goes below normalSpeed, so it
						// settles there.
						carControlls.speed -= 0.1f;
						if (this.normalSpeed > carControlls.speed)
						{
							carControlls.speed = this.normalSpeed;
						}
						if (base.rigidbody.velocity.x <= this.normalSpeed)
						{
							carControlls.speed = this.normalSpeed;
							carControlls.EnemyCarSpeed = this.enemyCarSpeedArray[1];
							base.rigidbody.AddForce(new Vector3(this.normalSpeed, 2f, 0f));
						}
					}
					// Enemy speed falls 1 per frame to a floor of 30 (index 1).
					carControlls.EnemyCarSpeed -= 1f;
					if (this.enemyCarSpeedArray[1] > carControlls.EnemyCarSpeed)
					{
						carControlls.EnemyCarSpeed = this.enemyCarSpeedArray[1];
					}
				}
				else
				{
					// Reached only after a crash clears controls; a speed of 0 stops the wheels
					// and the forward velocity from the next frame.
					base.transform.name = "playerCrashed";
					carControlls.speed = 0f;
				}
			}
			// After a right release, yaw drops 0.8 and roll 0.4 per frame while yaw is at least
			// 90; a left release mirrors this. From yaw 92 this takes three steps (91.2, 90.4,
			// 89.6), then the state resets.
			if (this.ReleasedButtonIs != "Null")
			{
				if (this.ReleasedButtonIs == "Right")
				{
					this.temp = base.transform.rotation.eulerAngles;
					if (this.temp.y >= 90f)
					{
						this.temp.y -= 0.8f;
						this.temp.z -= 0.4f;
						base.transform.rotation = Quaternion.Euler(this.temp);
					}
					else
					{
						this.ReleasedButtonIs = "Null";
					}
				}
				if (this.ReleasedButtonIs == "Left")
				{
					this.temp = base.transform.rotation.eulerAngles;
					if (this.temp.y <= 90f)
					{
						this.temp.y += 0.8f;
						this.temp.z += 0.4f;
						base.transform.rotation = Quaternion.Euler(this.temp);
					}
					else
					{
						this.ReleasedButtonIs = "Null";
					}
				}
			}
		}
	}

	/// <summary>
	/// Starts the skid clip only when the skid source is silent, so calls on every frame don't
	/// stack the sound.
	/// </summary>
	private void Soundskid()
	{
		if (!skidobj.GetComponent<AudioSource>().isPlaying)
		{
			skidobj.GetComponent<AudioSource>().clip = this.skidsound;
			skidobj.GetComponent<AudioSource>().PlayOneShot(this.skidsound);
		}
	}

}
