/*
 * Draws an 80 by 50 pixel button in the top-left corner using the GUIStyle set in the inspector.
 */
using UnityEngine;

public class guibutoon : MonoBehaviour
{
		public GUIStyle guiStyle;

		// Use this for initialization
		void Start ()
		{
	
		}

		// Update is called once per frame
		void Update ()
		{
	
		}

		void OnGUI ()
		{

				if (GUI.Button (new Rect (10, 10, 80, 50), string.Empty, guiStyle)) {

				
				}
		
		}
}
