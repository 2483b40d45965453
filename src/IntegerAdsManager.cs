/*
 * Decides, for each GameState, when to show interstitials, popup ads and the rate popup. It
 * inherits the config lists and helpers from IntegerReadXML, loads them in Start and persists
 * across scenes. ShowAd is rate-limited by adshowenAt and AdIDs.AdDelayTime. Once that gap has
 * passed and ads are not removed, a state listed for Appodeal shows an Appodeal ad, and a state
 * listed for AdMob shows the cached interstitial, whose replacement is requested requestAt seconds
 * later. When the gate fails on level complete or fail, an unrated player gets the rate popup.
 */
using UnityEngine;
using System.Collections;

public class IntegerAdsManager : IntegerReadXML{

	/// <summary>
	/// Found with FindObjectOfType on first access and cached. It stays null if no instance exists.
	/// </summary>
	private static IntegerAdsManager _instance;
	public static IntegerAdsManager Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<IntegerAdsManager> ();
			}
			
			return _instance;
		}
	}

	/// <summary>
	/// Makes only the first MENU call request the first AdMob interstitial.
	/// </summary>
	private bool firstTimeToMenu=false;

	/// <summary>
	/// Time.time of the last shown ad. The start value of -90 lets the first ad pass the default
	/// 90-second delay at once.
	/// </summary>
	public static float adshowenAt = -90;
	/// <summary>
	/// Seconds after an AdMob ad is shown before the next one is requested.
	/// </summary>
	public static int requestAt = 75;

	private void Awake () {
		// Kept across scene loads, so firstTimeToMenu and the scheduled Invoke calls survive level
		// changes.
		DontDestroyOnLoad (this);
		GameObjName=this.name;
		AdIDs.GetAllIDs();

		Debug.Log("Admob id : "+AdIDs.Admob_ID + " :: GameObj name :: "+GameObjName);
		// Appodeal is told not to use its admob network; AdMob interstitials are handled
		// separately through AdMobAndroid.
		AppodealAds.Unity.Api.Appodeal.disableNetwork("admob");
		// initialize, cache and show all pass the same ad type value 2, so they refer to one ad
		// type.
		AppodealAds.Unity.Api.Appodeal.initialize(AdIDs.AppodealKey, 2);
		AppodealAds.Unity.Api.Appodeal.cache(2);

	}
	
	// Use this for initialization
	void Start () {

		// The XML load starts after Awake has already run GetAllIDs and initialized Appodeal.
		StartCoroutine(LoadXMLData());
	}

        public void ShowAd(GameState currentState)
        {
            if (!firstTimeToMenu && currentState == GameState.MENU)
            {
                firstTimeToMenu = true;
                nextAdRequestTime();
            }

            if (currentState == GameState.LEVEL_COMPLETE || currentState == GameState.MENU)
            {
                if (IsInternetAvailable())
                {
                    ShowGplus();
                }
            }
            else {
                HideGplus();
            }

            // Both the Appodeal and AdMob branches can fire in the same call, because the timer is
            // only checked once. Each list check searches for the state's integer, as text, inside
            // the loaded string.
            if (Time.time > adshowenAt + AdIDs.AdDelayTime 
                && PlayerPrefs.GetString("NoAds","false") != "true"
                ){

                if (AppodealData.Contains(((int)currentState).ToString()))
                {
                    ShowAppodeal();
                    adshowenAt = Time.time;
                    Debug.Log("Renlatia appodeal working.. ");
                }
               
                    if (AdmobXmlData.Contains(((int)currentState).ToString()))
                    {
                        if (AdMobAndroid.isInterstitalReady())
                        {
                            // Delays come from the base class. adshowenAt only updates when
                            // showAdmobFinalU5 runs, so during the delay another ShowAd call can
                            // still pass the timer check.
                            if (currentState == GameState.LEVEL_COMPLETE)
                            { Invoke("showAdmobFinalU5" , levelCompAddDelay);
                            }
                            else if (currentState == GameState.LEVEL_FAIL)
                            { Invoke("showAdmobFinalU5" , levelFailAddDelay);
                            }
                            else
                            { showAdmobFinalU5 ();
                            }
                            
                        }
                        else{
                            Debug.Log("Renlatia  Ad not readdy...");
                        }
                    }
                    else
                    {
                        // A MENU state not listed for AdMob clears IsMenuAdOn.
                        if (currentState == GameState.MENU && IsMenuAdOn)
                        { IsMenuAdOn = false;
                        }
                    }  
                
            }
            else
            {
                // The rate popup is shown only when the ad gate failed (too soon, or NoAds set)
                // and "rated" is not stored as "true".
                if (currentState == GameState.LEVEL_COMPLETE || currentState == GameState.LEVEL_FAIL)
                {
                    if (PlayerPrefs.GetString("rated", "false") != "true")
                    {
                        ShowRatePopup();
                    }
                }
            }
        }

        private void showAdmobFinalU5()
        { AdMobAndroid.displayInterstital();
            adshowenAt = Time.time;
            // Invoke finds the method by its name string, so renaming nextAdRequestTime stops
            // later interstitials from being requested.
            Invoke("nextAdRequestTime" , requestAt);
            Debug.Log("Renlatia  Ad readdy and Showing.....");
        }
        private void nextAdRequestTime()
        {
            AdMobAndroid.requestInterstital(AdIDs.Admob_ID);
            Debug.Log("Renlatia requested Ad.");
        }


        //No Ads
        public void RemoveAds(){
            // Read by ShowAd on every call. Once set, no ad of either network passes the gate.
            PlayerPrefs.SetString("NoAds", "true");
        }

        public void ShowAppodeal(){

                AppodealAds.Unity.Api.Appodeal.show(2);
        }

        #region PopupAd
        public void ShowPopupAd(GameState currentState){

            // A state must appear in CurrentIDPopupInfo. The left and right icons are then
            // switched on by their own lists.
            if(!CurrentIDPopupInfo.Contains(((int)currentState).ToString())){
                return;
            }
            // Listed states other than these three produce no popup.
            switch(currentState){
            case GameState.MENU :
                InstantiatePopupAd(MenuPopup,CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()),CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
                break;
            case GameState.LEVEL_COMPLETE :
                InstantiatePopupAd(LevelCompletePopup,CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()),CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
                break;
            case GameState.LEVEL_FAIL :
                InstantiatePopupAd(LevelFailPopup,CurrentIDLeftPopupInfo.Contains(((int)currentState).ToString()),CurrentIDRightPopupInfo.Contains(((int)currentState).ToString()));
                break;
            }
        }
        /// <summary>
        /// Instantiates the Resources prefab Prefabs/PopupAd. A null adDetails leaves the prefab's
        /// own textures and URLs in place.
        /// </summary>
        public void InstantiatePopupAd(AdDetails adDetails,bool isLeftOn,bool isRightOn){
            GameObject ad = Instantiate(Resources.Load("Prefabs/PopupAd")) as GameObject;

            IntegerPopupAd popupAd = ad.GetComponent<IntegerPopupAd>();

            if(adDetails!=null && adDetails.LeftIconTexture!=null){
                popupAd.LeftIconTexture = adDetails.LeftIconTexture;
            }
            if(adDetails!=null && adDetails.RightIconTexture!=null){
                popupAd.RightIconTexture = adDetails.RightIconTexture;
            }
            if(adDetails!=null){
                popupAd.LeftURL = adDetails.LeftIconURL;
            }
            if(adDetails!=null){
                popupAd.RightURL = adDetails.RightIconURL;
            }
            if(!isLeftOn){
                popupAd.LeftIcon.SetActive(false);
            }else{
            }

            if(!isRightOn){
                popupAd.RightIcon.SetActive(false);
            }

            popupAd.PublisherName = MoreGamesPackageName;
            popupAd.SetPositions();
        }
        /// <summary>
        /// Re-enables every renderer and box collider under the first IntegerPopupAd found, and
        /// does nothing when none exists.
        /// </summary>
        public void ShowPopupAd(){
            IntegerPopupAd popupAd = FindObjectOfType<IntegerPopupAd>();

            if (popupAd) {
                Renderer[] rendereComponents = popupAd.GetComponentsInChildren<Renderer>();
                
                foreach (Renderer component in rendereComponents) {
                    component.enabled = true;
                }
                
                BoxCollider[] colliderComponents = popupAd.GetComponentsInChildren<BoxCollider>();
                
                foreach (BoxCollider component in colliderComponents) {
                    component.enabled = true;
                }
            }
        }
        public void HidePopupAd(){
            IntegerPopupAd popupAd = FindObjectOfType<IntegerPopupAd>();

            if (popupAd) {
                Renderer[] rendereComponents = popupAd.GetComponentsInChildren<Renderer>();
                
                foreach (Renderer component in rendereComponents) {
                    // The renderer on the popup root stays on and only its children are hidden.
                    // All colliders go off, so hidden icons can't be clicked.
                    if(component.gameObject!=popupAd.gameObject){
                        component.enabled = false;
                    }
                }
                
                BoxCollider[] colliderComponents = popupAd.GetComponentsInChildren<BoxCollider>();
                
                foreach (BoxCollider component in colliderComponents) {
                    component.enabled = false;
                }
            }
        }
		#endregion

		/// <summary>
		/// Keeps CanShowAd false for waitTime seconds, then sets it back to true.
		/// </summary>
		IEnumerator NextAdDelay(float waitTime){
			CanShowAd = false;
			yield return new WaitForSeconds(waitTime);
			CanShowAd = true;
		}
		/// <summary>
		/// Compares without regard to case. A code counts as used when PlayerPrefs has a key with
		/// the code's own name.
		/// </summary>
		void PromoCallBack(string enteredCode){
			if(enteredCode.ToLower() == PromoCode.ToLower()){
				if(PlayerPrefs.HasKey(PromoCode)){
					ShowToast("PromoCode used already");
				}else{
				}

			}else{
				ShowToast("PromoCode is incorrect..");
			}
		}

            public void RateCallBack(string rateresult)
            {

                // Any result longer than two characters marks the game as rated, which stops
                // ShowAd from offering the rate popup again.
                if (rateresult.Length > 2)
                {
                    PlayerPrefs.SetString("rated", "true");
                }

            }

	void OnGUI(){
		}
}
