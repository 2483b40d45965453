/*
 * Runs the game-over screen. At start it sizes the title, footer, score and button textures to the
 * screen and finds the share and upgrade buttons. Each frame it waits for the camera-follow script
 * to report a stop, then once fills in the result texts, adds the bonuses to the saved coin total
 * and stores it. Mouse clicks are tested against the buttons to reload the race, go to the menu or
 * upgrades, share, or start a purchase. Static flags carry state into later scenes.
 */
using System;
using UnityEngine;

public class TryagainGui_page : MonoBehaviour
{
	
	public GUITexture ContinueGui;
	public GUITexture BackGui;
	
	public GUIText LevelScore;
	public GUIText TotalDistanceText;
	public GUIText ScoreeText;
	public GUIText OvertakesText;
	public GUIText TimeBonusText;

	public GUITexture TryTitle;
	public GUITexture TryFooter;
	public GUITexture yourScore;
	public GUITexture HomeGui;
	public GUITexture TryGui;
	public GUITexture MoreGui;


	GUITexture fbBtns;

	GameObject Playareacontrols;

	public static bool fromfail;

	GUITexture UpgradeNoww;

	public static bool showupgradefromtry;

	public static bool onSecondCall;

	/// <summary>
	/// Guards the one-time tally; without it Update would add the bonuses to the coin total every
	/// frame after the camera stops.
	/// </summary>
	bool runonce = true;

    void OnEnable()
    {
        // When the flag was set before this object is enabled, a popup ad shows now and a second
        // ad 0.3 s later; clearing the flag makes later enables skip both.
        if (onSecondCall)
        {
            IntegerAdsManager.Instance.ShowPopupAd(GameState.LEVEL_FAIL);
            Invoke("RequestToLoadAds", 0.3f);
            onSecondCall = false;
        }
	}

	public static TryagainGui_page mee = null;
	

	void Start()
	{
		mee = this;
		runonce = true;

		fromfail = true;

		fbBtns = GUIUtils.FindAndFit ("facebooks");

		showupgradefromtry = false;

		Playareacontrols = GameObject.Find ("NewPlayareabtns");

		TryTitle.pixelInset = new Rect (0, Screen.height / 200, Screen.width, Screen.height / 6);
		TryFooter.pixelInset = new Rect (0, Screen.height / 200, Screen.width, Screen.height / 6);

		yourScore.pixelInset = new Rect (0, Screen.height / 200, Screen.width / 4, Screen.height / 10);

		HomeGui.pixelInset = new Rect (0, Screen.height/180, Screen.width / 15, Screen.width / 15);
		TryGui.pixelInset = new Rect (0, Screen.height/150, Screen.width / 15, Screen.width / 15);
		MoreGui.pixelInset = new Rect (0, Screen.height/200, Screen.width / 15, Screen.width / 15);

		
		UpgradeNoww = GUIUtils.FindAndFit ("upragdebtn");


		GameObject.Find ("DistanceText").GetComponent<AudioSource> ().Play ();
	}
    void RequestToLoadAds()
    {
        IntegerAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);	
        CancelInvoke("RequestToLoadAds");
    }


	void addDelayLCompl()
	{
	}

	void delaySubmitScore()
	{
	}

	/// <summary>
	/// Each button is tested on its own with no else, so a point inside two rects runs both
	/// actions; scene changes go through the "loading" scene with Loading.levelName naming the
	/// target.
	/// </summary>
	void loadonclick(Vector2 position)
	{
	
		fromfail = true;
		if(ContinueGui.GetScreenRect().Contains(position))
		{
			Loading.loadNow = false;
			Loading.levelName = "MainGame";
			Application.LoadLevel("loading");

		}

		if(BackGui.GetScreenRect().Contains(position))
		{
			Loading.loadNow = false;
			Loading.levelName = "NewMenu";
			Application.LoadLevel("loading");

			print ("tryMeny");
		}
		

		if(UpgradeNoww.GetScreenRect().Contains(position))
		{
			// Static, so the flag is still set when the menu scene loads.
			showupgradefromtry = true;

			Loading.loadNow = false;
			Loading.levelName = "NewMenu";
			Application.LoadLevel("loading");
			
		}

		if(fbBtns.GetScreenRect().Contains(position))
		{
			IntegerAdsManager.Instance.Share();
		}

		if (MoreGui.GetScreenRect ().Contains (position)) 
		{
						GoogleIAB.purchaseProduct ("com.galvidor.crazyhighwayracer.noads", "payload that gets stored and returned");
			}


	}



	void Update()
	{
		// The whole block runs only on the first frame in which the camera has stopped.
		if (camfollow.mee.stopthiscamera && runonce) {

			Playareacontrols.SetActive(false);
			
			ScoreeText.fontSize = Screen.width / 30;
			ScoreeText.pixelOffset = new Vector2 (Screen.width / 1.8f, Screen.height/1.8f);
			ScoreeText.text = "Coins Earned       : " + carControlls.mee.levelScore + " $  ";
			
			
			
			TotalDistanceText.fontSize = Screen.width / 30;

						TotalDistanceText.pixelOffset = new Vector2 (Screen.width / 1.8f, Screen.height/2.1f);
			TotalDistanceText.text = "Total Distance   : " + carControlls.mee.LevelDistance + " km  ";
			
			
			OvertakesText.fontSize = Screen.width / 35;
			OvertakesText.pixelOffset = new Vector2 (Screen.width / 1.8f, Screen.height/2.5f);
			OvertakesText.text = "Close OverTakes      : " + carControlls.mee.CloseOverTakes ;

			
			TimeBonusText.fontSize = Screen.width / 35;
			TimeBonusText.pixelOffset = new Vector2 (Screen.width / 1.8f, Screen.height / 3);
			TimeBonusText.text = "Time Bonus               : " +

			(camfollow.displayMinutes * 60 + camfollow.displaySeconds) * 10 + " $";


			// Example: distance 3, 2 close overtakes, time 1:05 and levelScore 40 give 30 + 100 +
			// 650 + 40 = 820 coins added.
			float distanceBonus = carControlls.mee.LevelDistance * 10;
			float overtakesBonus = carControlls.mee.CloseOverTakes * 50;

			float timeBonus = (camfollow.displayMinutes * 60 + camfollow.displaySeconds) * 10;

			MenuPage.TotalCoins += distanceBonus + overtakesBonus + timeBonus + carControlls.mee.levelScore;

			LevelScore.text = MenuPage.TotalCoins + "";

			// The cast drops any fractional part of the float total before saving.
			PlayerPrefs.SetInt (gameEnum.TotalCoins, (int)MenuPage.TotalCoins);

						PlayerPrefs.Save ();

			runonce = false;
				}

				// Sits outside the one-time block, so clicks are handled even before the results
				// appear; mousePosition and GetScreenRect both use screen pixels.
				if (Input.GetMouseButtonDown (0)) 
				{
						loadonclick (Input.mousePosition);
				}

	


	}
}
