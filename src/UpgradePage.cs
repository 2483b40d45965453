/*
 * On each left click, raycasts from the main camera; hitting an object named "play" loads the
 * loading scene to reach MainGame.
 */
using UnityEngine;

public class UpgradePage : MonoBehaviour
{
	RaycastHit hit;
	Ray ray;

	void Start ()
	{

	}

	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)&&hit.transform.name=="play")
			{
				Loading.loadNow=false;
				Loading.levelName="MainGame";
				Application.LoadLevel("loading");
			}
		}
	}
}
