/*
 * Drives the car forward on its own each frame: a fixed acceleration and a steering value taken
 * from device tilt go into the inherited motor handling, and gears shift automatically between two
 * RPM limits. Awake reads the level number from the scene name. On level 1 it sizes and hides the
 * tilt hint, then shows it and fades it out again on a timer. Static fields share the level,
 * health, start and stop state with other scripts. Hitting an obstacle lowers the shared health,
 * and on level 1 a click hides any hint texture it lands on.
 */
using UnityEngine;
using System.Collections;

public class JControlledCar : JCar {
	public bool automatic = true;
	public float shiftDownRPM = 1500.0f, shiftUpRPM = 2700.0f;
	
	public static float health;
		GUIText levelclear;
	public static int currentlevel;
	public 	static bool isstarted;
	public static GUITexture gametheme;	
	GUITexture tiltcontrol;
	GUITexture tapshoot;
	GUITexture tapzoom;	
	public static GUITexture welldone;
	public static GUITexture destoyproceed;
	GUITexture stopproceed;	
	GUIText healthtext;
	public static int amount;
	public static float timeseconds;
	float accel=0f;
	GUIStyle pausestyle;
	public static bool stopvehicle;	
	
	float xval;
	float xdashval;
	float ydashval;
	float zval;
	

	void Awake () {	
	
		amount=0;

		// Drops the first five characters of the scene name and parses the rest, so a name whose
		// remainder is "3" gives level 3; a remainder that is not a number throws.
		currentlevel=int.Parse(Application.loadedLevelName.Substring(5));
		
		isstarted=false;
		
			stopvehicle=false;
			
		if(currentlevel==1)
		{
					tiltcontrol=GameObject.Find("gamecontrols").guiTexture;
					tapshoot=GameObject.Find("tapshoot").guiTexture;
					tapzoom=GameObject.Find("tapzoom").guiTexture;
					destoyproceed=GameObject.Find("destoyproceed").guiTexture;
					welldone=GameObject.Find("welldone").guiTexture;
					stopproceed=GameObject.Find("stopproceed").guiTexture;
			
			// For a 200x100 texture this gives xval 2, xdashval 200*720/1280 = 112.5, ydashval
			// 720/112.5 = 6.4 and zval 12.8, so at a screen width of 1280 the inset below comes
			// back as 200x100. It grows and shrinks with screen width and keeps its aspect ratio.
			buttoncalculations(tiltcontrol.pixelInset.width,tiltcontrol.pixelInset.height,1280,720);
			
			
			tiltcontrol.pixelInset=new Rect(0,0,Screen.width/ydashval,Screen.width/zval);


		tiltcontrol.gameObject.SetActive(false);
		
			StartCoroutine(waitfortheme());


		}		
		
		
		
		if(currentlevel==7)
		{
			
		}	
			
	}

	
	IEnumerator waitfortheme()
	{
		
		yield return new WaitForSeconds(5);
		
		newsmoothfollow.ResetTimer();
				StartCoroutine(wairfortilt());
	}
	
		IEnumerator wairfortilt()
	{

	
		// SetActive runs at once, but the delay of 2 and time of 1 mean the texture reaches 0.8
		// alpha about 3 seconds later. The fade-out below then starts 2 seconds after the 3-second
		// wait.
		iTween.FadeTo(tiltcontrol.gameObject,iTween.Hash("alpha",0.8f,"time",1,"delay",2,"easetype","easeincubic"));
		
		tiltcontrol.gameObject.SetActive(true);
		yield return new WaitForSeconds(3);

		
		iTween.FadeTo(tiltcontrol.gameObject,iTween.Hash("alpha",0,"time",1,"delay",2,"easetype","easeincubic"));

	
	} 
	
	
	IEnumerator waitforstopandproceed()
	{
		stopproceed.gameObject.SetActive(true);
		
		
			yield return new WaitForSeconds(3);
		
		
		stopproceed.gameObject.SetActive(false);
		
		
		StartCoroutine(waitfortapshoot());
	}
	IEnumerator waitfortapshoot()
	{
		tapshoot.gameObject.SetActive(true);		
		
		yield return new WaitForSeconds(3);
		
		StartCoroutine(waitfortapzoom());
		
		tapshoot.gameObject.SetActive(false);		
			
	}	
	
		IEnumerator waitfortapzoom()
	{
		tapzoom.gameObject.SetActive(true);		
		
		yield return new WaitForSeconds(3);
			
			tapzoom.gameObject.SetActive(false);		
		
	}


	void Update () { 		
		
			timeseconds=-newsmoothfollow.roundedRestSeconds;
		
		if(currentlevel==1){
			rigidbody.isKinematic=false;
		}		
		
		float thrust = 0.0f;
		
		
		if(!stopvehicle)
		{
		accel=-0.7f;
		}
		else
		{
			accel=0;
			
			// Zeroing the velocity every frame holds the car in place while stopvehicle is set,
			// whatever force the motor applies.
			rigidbody.velocity=Vector3.zero;
		}
		
		
		
		bool isLeveling=false;
		
		// Sideways tilt scaled by 8, so a tilt reading of 0.5 becomes 4.
		thrust=Input.acceleration.x*8.0f;
		
	
	
			if(checkForActive!=null && checkForActive.active)
			{				
			} 
	
			
			// Only the first matching branch runs each frame, so at most one shift happens per
			// frame.
			if (automatic && CurrentGear == 1 && accel<0.0f)
				ShiftDown();
			else if (automatic && CurrentGear == 0 && accel>0.0f)
				ShiftUp();
			else if (automatic && (MotorRPM > shiftUpRPM) && accel>0.0f)
				ShiftUp();
			else if (automatic && (MotorRPM < shiftDownRPM) && ( CurrentGear > 1) )
				ShiftDown();
		
		
		
		// In gear 0 the sign is flipped, so the fixed -0.7 reaches HandleMotor as +0.7.
		if (automatic && CurrentGear == 0)
				accel = -accel;
		if(isLeveling)
		accel=-1;
		
		HandleMotor(thrust, accel);
		
		
		// UI code:
		if (Input.GetKeyDown("page up"))
			ShiftUp();
		
		if (Input.GetKeyDown("page down"))
			ShiftDown();

		if (Input.GetKeyDown("g") == true)
		{
			automatic = !automatic;
			
		}
		if (Input.GetKeyDown("t") == true)
		{
			// Each press cycles the drive type Front to All to Back and back to Front.
			switch (wheelDrive) {
			    case JWheelType.Front:
				   wheelDrive = JWheelType.All;
				break;
			    case JWheelType.Back:
					wheelDrive = JWheelType.Front;
				break;
				case JWheelType.All:
					wheelDrive = JWheelType.Back;
				break;
			}
			// Clears motor and brake torque on every wheel, so no wheel keeps a torque that was
			// set under the previous drive type.
			foreach (WheelData wt in wheels)
			{
				wt.col.motorTorque=0.0f;
				wt.col.brakeTorque=0.0f;
			
			}
		}
		
		
		if(Input.GetMouseButtonDown(0))
		{
			
			clickcontrol(Input.mousePosition);
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			releasecontrol(Input.mousePosition);
		}
		
	}
	
	void clickcontrol(Vector2 pos)
	{
		
			if(currentlevel==1)
		{
			
			
			// Input.mousePosition and GetScreenRect both use screen pixels with the origin at the
			// bottom left, so the point can be tested against the rect directly.
			if(tapshoot.GetScreenRect().Contains(pos))
			{
				
				tapshoot.gameObject.SetActive(false);
			
			} 	
			
			
				if(tapzoom.GetScreenRect().Contains(pos))
			{
				
		
				tapzoom.gameObject.SetActive(false);
			
		
			
			} 	
			
			if(destoyproceed.GetScreenRect().Contains(pos))
			{
				
		
				destoyproceed.gameObject.SetActive(false);
			
		
			
			} 	
		
		
		if(welldone.GetScreenRect().Contains(pos))
			{
				
		
				welldone.gameObject.SetActive(false);
			
		
			
			} 	
		
		
		
			if(stopproceed.GetScreenRect().Contains(pos))
			{
				
		
				stopproceed.gameObject.SetActive(false);
			
		
			
			} 			
			
			
		}
		
	}
	void releasecontrol(Vector2 pos)
	{
		
	}

	
	
	void OnGUI (){
		
		GUIStyle healthstyle = new GUIStyle();
		

	}
	
	
void OnCollisionEnter (Collision col1)
	{
		// OnCollisionEnter fires once when contact begins, so each new hit costs 2 health and
		// staying pressed against the obstacle costs nothing more.
		if(col1.gameObject.tag=="obstacle")
		{
			
	
			 health -= 2.0f;
		
			
		} 	
			
	}
	
	
	IEnumerator waitforalert()
	{		
		
			
		yield return new WaitForSeconds(3);
		
		
	
	}
	
	
		void checkdestinaitons()
	{

	}

	#region "Calculations"
	
	void xfun(float buttonwidth,float buttonheight)
	{
		xval=buttonwidth/buttonheight;
		
	}
	void xdashfun(float buttonwidth,float pageres,float minscreen)
	{
		xdashval=(buttonwidth*minscreen)/pageres;
	}
	void ydashfun(float minscreen,float xdashval)
	{
		ydashval=(minscreen)/(xdashval);
	}
	void zfun()
	{
		zval=(xval*ydashval);
	}
	
	/// <summary>
	/// The four steps must run in this order, because each one reads the field set by the step
	/// before it.
	/// </summary>
	void buttoncalculations(float buttonwidth,float buttonheight,float pageres,float minscreen)
	{
		xfun(buttonwidth,buttonheight);
		xdashfun(buttonwidth,pageres,minscreen);
		ydashfun(minscreen,xdashval);
		zfun();
	}
	#endregion
	
}
