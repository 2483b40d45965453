/*
 * Moves one pooled enemy car each frame. When the follow camera stops, the car is frozen. When the
 * car is far behind or far ahead of the camera target, it is deactivated. Otherwise its Rigidbody
 * velocity comes from carControlls.EnemyCarSpeed, the sign of its lane's z and the driving side
 * read at Start. A trigger contact with the object named "CubeNormal" during a boost hands the car
 * to Boosterpart for half a second, then returns it to the pool.
 */
using UnityEngine;
using System.Collections;

public class enemycarMovement : MonoBehaviour {

	/// <summary>
	/// Read once when the component first starts, so reactivating a pooled car does not refresh it.
	/// </summary>
	private int directionOfEnemies;

	/// <summary>
	/// Static, so one knocked-out car sets it for every car, and nothing in this class clears it.
	/// </summary>
	public static bool InboostHited=false;

	void Start () {
		directionOfEnemies = OptionGui_page.handNum;
	}
	void OnTriggerEnter(Collider obj){
		if(obj.gameObject.name == "CubeNormal" && carControlls.BoosterIs ){
			InboostHited=true;
			GetComponent<Boosterpart>().enabled=true;
			// Disabling this component stops Update from overwriting the velocity while
			// Boosterpart is enabled.
			GetComponent<enemycarMovement>().enabled=false;
			StartCoroutine("Blastedhittedobjects");
		}

	}

	IEnumerator Blastedhittedobjects(){
		yield return new WaitForSeconds(0.5f);
		// The lines after SetActive(false) still run because the coroutine only stops at its next
		// yield. They reset physics and swap the components back, so the pooled car is ready for
		// reuse.
		gameObject.SetActive(false);
		rigidbody.velocity = Vector3.zero ;
		rigidbody.angularVelocity = Vector3.zero ;
		GetComponent<Boosterpart>().enabled=false;
		GetComponent<enemycarMovement>().enabled=true;
		
	}

	// Update is called once per frame
	void Update () {
		if(camfollow.mee.stopthiscamera){

			rigidbody.velocity = Vector3.zero ;
			rigidbody.angularVelocity = Vector3.zero ;
			return;
		}
		// Example: with the target at x=100, a car below x=60 or at x=300 or more is deactivated.
		if(camfollow.mee.target.gameObject.transform.position.x>(transform.position.x+40f)
		   || transform.position.x>=(camfollow.mee.target.gameObject.transform.position.x+200)){
			gameObject.SetActive(false);
			rigidbody.velocity = Vector3.zero;
			rigidbody.angularVelocity = Vector3.zero ;

		}


		if(multitouch.accelG==false && carControlls.firstRun==false){
			if( transform.position.x>=(camfollow.mee.target.gameObject.transform.position.x+200)){

				gameObject.SetActive(false);
				rigidbody.velocity = Vector3.zero ;
				rigidbody.angularVelocity = Vector3.zero ;
			}
		}

		// In every game mode except 1, all cars move at +EnemyCarSpeed along x whatever their
		// lane, and the lane logic below is skipped.
		if(OptionGui_page.gameNum!=1){
			rigidbody.velocity = new Vector3(carControlls.EnemyCarSpeed, -2, 0);
			return;
		}
		// In mode 1, lanes with negative z move toward -x when directionOfEnemies is 0 and toward
		// +x when it is 1. The guards only rewrite the velocity when it is not already past that
		// speed.
		if(transform.position.z<0){

			if(directionOfEnemies==0){
				if(rigidbody.velocity.x>=-1*carControlls.EnemyCarSpeed){
					rigidbody.velocity = new Vector3(-1*carControlls.EnemyCarSpeed, -2, 0);
				}
			}

			if(directionOfEnemies==1){
				if(rigidbody.velocity.x<=carControlls.EnemyCarSpeed){
					rigidbody.velocity = new Vector3(directionOfEnemies*carControlls.EnemyCarSpeed, -2, 0);
				} 
			}

		}

		// Positive-z lanes get the opposite sign (0 gives +EnemyCarSpeed, 1 gives -EnemyCarSpeed),
		// so the two halves of the road drive against each other. A car at exactly z=0 matches
		// neither block.
		if(rigidbody.velocity.x<=carControlls.EnemyCarSpeed){
			if(transform.position.z>0){
				if(directionOfEnemies==0){
					if(rigidbody.velocity.x>=-1*carControlls.EnemyCarSpeed){
						rigidbody.velocity = new Vector3(1*carControlls.EnemyCarSpeed, -2, 0);
					}
				}
				
				if(directionOfEnemies==1){
					if(rigidbody.velocity.x<=carControlls.EnemyCarSpeed){
						rigidbody.velocity = new Vector3(-directionOfEnemies*carControlls.EnemyCarSpeed, -2, 0);
					} 
				}
}
		}
	}

	
	
}
