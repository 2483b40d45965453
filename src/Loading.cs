/*
 * Shows an ad and a fitted background, then loads the scene named in levelName once its streamed
 * data is fully available.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour 
{
	public static string levelName = string.Empty;
	public static bool loadNow;
						
	GUITexture loadTexture;
	
	void Start()
	{
		// SHOW ADS
		IntegerAdsManager.Instance.ShowAd(GameState.MENU);
		
		StartCoroutine("loadLevel");
		
		loadTexture = GUIUtils.FindAndFit("loadingBg");
	}
	
	void Update () 
	{
		if (loadNow == true && Application.GetStreamProgressForLevel(levelName) == 1)
			Application.LoadLevel(levelName);
	}
	IEnumerator loadLevel()
	{
		yield return new WaitForSeconds(0.1f);
		
		loadNow = true;
	}
}
