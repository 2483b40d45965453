/*
 * Looks up the loadingBg GUITexture once at start through GUIUtils.FindAndFit and keeps it.
 */
using UnityEngine;

public class loaderNew : MonoBehaviour {
	private GUITexture loadTexture;
	void Start () {
		loadTexture = GUIUtils.FindAndFit("loadingBg");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
