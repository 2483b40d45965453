/*
 * Spawns enemy cars from a fixed pool in a coroutine that reschedules itself. Each run picks a
 * random inactive car and one of four lane z positions, and rotates the car by game mode. It
 * places the car either 200 units ahead of the camera target, or 20 units behind with the Alerter
 * marker ahead, then activates it. enemycarMovement drives the car from there, and the branch
 * taken sets the delay before the next run.
 */
using UnityEngine;
using System.Collections;

public class enemycars : MonoBehaviour {
	public GameObject [] enemyCarsArray;
	int R;
	
	GameObject runningCurve;
	
	public static GameObject HeroCar ;
	
	public static int carposran=0;
	
	int maxCars = 0;

	int Carsinright = 0;

	int directionOfcars;

	public GameObject Alerter;

	public static enemycars mee;

	public bool runOnce=false;

	/// <summary>
	/// Lane z positions filled in Start, indexed 0 to 3 by carposran.
	/// </summary>
	private float[] carZpos= new float[4];

	/// <summary>
	/// Lane used by the last spawn. A repeat is rerolled into lanes 2 or 3, so a repeat of lane 2
	/// or 3 can still happen.
	/// </summary>
	int PrevCarPos=0;

	public float timeIntrevalOnAcc=5f;
	public float timeIntrevalOndecAcc=3f;
	public float timeIntrevalOnAccArj=1f;

	void Start () {
		mee = this;
		maxCars = enemyCarsArray.Length;
		// First spawn comes 5 seconds after the scene starts.
		StartCoroutine(generateCar(5f));
		directionOfcars = colorChanger.mee.leftHand_Driving;

		// Only the first four entries are hidden here, so the array needs at least four cars.
		for(int  i=0;i<=3;i++){
			enemyCarsArray[i].gameObject.SetActive(false);
		}

		carZpos[0]=-4.5f;
		carZpos[1]=-1.5f;
		carZpos[2]=1.5f;
		carZpos[3]=4.2f;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}





	IEnumerator generateCar(float waitt)
	{
		yield return new WaitForSeconds(waitt);
		if(carControlls.blinking==false){
		// If the pick is active it is rerolled once. If it is still active, the else branch below
		// retries after 0.5 seconds.
		R = Random.Range(0, maxCars);
		carposran = Random.Range(0, 4);
		if(PrevCarPos==carposran){
			carposran = Random.Range(2, 4);
			
		}
		if(enemyCarsArray[R].activeSelf){
			R = Random.Range(0, maxCars);
		}
		
		if(!enemyCarsArray[R].activeSelf){
					if(OptionGui_page.gameNum!=0){
				if(carposran<=1){   
											enemyCarsArray[R].gameObject.transform.rotation = new Quaternion(0f, 0.7f, 0f, -steerworking.aa*0.7f);
					
								}
								else{   
											enemyCarsArray[R].gameObject.transform.rotation = new Quaternion(0f, 0.7f, 0f, steerworking.aa*0.7f);
					
								}
					} else {
						enemyCarsArray[R].gameObject.transform.rotation = new Quaternion(0f, 0.7f, 0f, 0.7f);
					}
			print(timeIntrevalOnAccArj+" :Time interval"+timeIntrevalOnAcc);

							// Spawns ahead when accelerating, on the first run or during a boost.
							// Otherwise the car comes from behind with an alert shown in its lane.
							if(multitouch.accelG==true || carControlls.firstRun==true || carControlls.BoosterIs){
								print("ypos "+enemyCarsArray[R].gameObject.transform.position.y);
								enemyCarsArray[R].gameObject.transform.position = new Vector3(camfollow.mee.target.gameObject.transform.position.x+200f, 0f , carZpos[carposran]);
								StartCoroutine(generateCar(timeIntrevalOnAccArj));
								
							} else {
								Alerter.transform.position = new Vector3(camfollow.mee.target.gameObject.transform.position.x+21, 0.9875094f , carZpos[carposran]);
								enemyCarsArray[R].gameObject.transform.position = 
									new Vector3(camfollow.mee.target.gameObject.transform.position.x-20, enemyCarsArray[R].gameObject.transform.position.y , carZpos[carposran]);
								StartCoroutine(generateCar(timeIntrevalOndecAcc));
								
							}

			enemyCarsArray[R].gameObject.SetActive(true);
			
			PrevCarPos = carposran;
		}else{
			StartCoroutine(generateCar(0.5f));
			
		}
		
	}
	else{
			// While blinking, no car spawns. The flag is cleared and the next attempt comes 3
			// seconds later.
			StartCoroutine(generateCar(3f));
			carControlls.blinking=false;
		}
	}

	
}
