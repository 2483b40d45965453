/*
 * On a click or tap, casts a ray from the main camera, and if it hits an object named "play",
 * loads the carSelection scene.
 */
using UnityEngine;

public class menu : MonoBehaviour {
	RaycastHit hit = new RaycastHit();
	Ray ray=new Ray();
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0)){
			ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if ( Physics.Raycast(ray,out hit)){
				if(hit.transform.name == "play"){
					
					Application.LoadLevel("carSelection");
					
				}
				
			}
		}
	}
}
