/*
 * Drives a menu scene from a camera rig: each frame the object eases its position and rotation
 * toward whichever Transform `CamRef` holds, so changing that field is how the menu moves between
 * views. Start restores coins and purchase flags from PlayerPrefs, lays out the GUITextures to the
 * screen size, hides every panel, and then picks an opening path from static flags set by
 * TryagainGui_page: the title, the options panel or the upgrade panel. Panels are shown by
 * coroutines that wait before activating a holder, so the camera can travel first. Update reads
 * clicks against GUITexture screen rects and walks the flow title → options → game mode → upgrade
 * → loading scene, with back buttons reversing it.
 */
using UnityEngine;
using System.Collections;

public class MenuPage : MonoBehaviour {
	
	/// <summary>
	/// Set only once the title coroutine has run; the tap-to-continue hit test in Update is ignored
	/// until then.
	/// </summary>
	bool ShowTitle_mc;
	/// <summary>
	/// The view the camera is easing toward right now; Start and Update reassign it to CamRef2
	/// (options and game mode) or CamRef3 (upgrade).
	/// </summary>
	public Transform CamRef;
	/// <summary>
	/// Keeps the target that was assigned in the inspector before Start changes anything.
	/// </summary>
	Transform CamRef1;
	public Transform CamRef2;
	public Transform CamRef3,CamRef4,CamRef5;
	GameObject Hording_go;
	public GameObject ParticleEffectt;
	public GUITexture OptionsTitle;
	public GUITexture OptionsFooter;
	public GUITexture OptionsBoxx;
	public GameObject GamemodeHolder;
    public GameObject OptionsHolder;
    public GameObject UpgradeHolder;
    public GameObject StoreHolder;
	public GUITexture TapToCont;
	RaycastHit hit = new RaycastHit();
	Ray ray = new Ray();
	/// <summary>
	/// Lerp factors applied per frame as `Time.deltaTime * SpeedPos`: at 60 fps, 0.6 gives t =
	/// 0.01, so each frame covers about 1% of the remaining distance, an exponential approach
	/// rather than a fixed-time move.
	/// </summary>
	public float SpeedPos = 0.6f;
	public float SpeedRot = 0.45f;
	/// <summary>
	/// Static, so other pages read the balance loaded in Start without a reference to this
	/// component.
	/// </summary>
	public static float TotalCoins;
    /// <summary>
    /// Static counter that rises on every Start, so it survives scene reloads.
    /// </summary>
    public static int showedtimes=0;
    
    public GameObject moreGamesCamera;
    /// <summary>
    /// Snaps the camera to 30 units left of pose 0 (local space, time 0), then tweens it to pose
    /// `_index` over 0.5 s after `_delay`; newMgPoses must hold at least `_index + 1` entries.
    /// </summary>
    public void moveMoregameCAM(int _index, float _delay=0.7f)
    {

        iTween.MoveTo(moreGamesCamera, iTween.Hash("position", newMgPoses[0] - new Vector3(30,0,0), "time", 0,"delay",0,"islocal", true));

        iTween.MoveTo(moreGamesCamera, iTween.Hash("position", newMgPoses[_index], "time", 0.5f,"delay",_delay, "islocal",true));
    }
	
	void Awake()
	{
		// A popup ad is requested in Awake only on the fail-to-upgrade path; Start requests one
		// again regardless.
		if( IntegerAdsManager.Instance && TryagainGui_page.showupgradefromtry) 
			IntegerAdsManager.Instance.ShowPopupAd ( GameState.MENU );
	}
    public Vector3[] newMgPoses;
    /// <summary>
    /// Static handle to the latest instance, assigned in Start.
    /// </summary>
    public static MenuPage mee;
	void Start () 
	{
		
		IntegerAdsManager.Instance.ShowAd( GameState.MENU );
		IntegerAdsManager.Instance.ShowPopupAd ( GameState.MENU );
        UpgradeGui_page.popupshowing = false;

		TotalCoins =  PlayerPrefs.GetInt(gameEnum.TotalCoins);
        showedtimes++;
        print("restored 4 car test..............");
        // Set before any coroutine starts, so other pages can reach this instance once the menu
        // opens.
        mee = this;
		CamRef1 = CamRef;
		ShowTitle_mc = false;
		ParticleEffectt.SetActive(false);
		// Sizes come from the screen: on a 1280×720 screen the title sits at y ≈ 618 with height
		// 720/7 = 102 (integer division) and width 1536, which puts it along the top edge.
		OptionsTitle.pixelInset =  new Rect(0,  ((Screen.height/1.165f)),  ((Screen.width)*1.2f) , (Screen.height/7) );
		OptionsFooter.pixelInset =  new Rect(0,0,  ((Screen.width)*1.2f) , (Screen.height/7) );
		// Integer division again: 720/200 gives y = 3; width ≈ 556.5 and height ≈ 514.3.
		OptionsBoxx.pixelInset =  new Rect(0, Screen.height/200,  (Screen.width/2.3f) , (Screen.height/1.4f) );
		TapToCont.pixelInset =  new Rect(0,0, (Screen.width/3) ,  (Screen.height/8) );
		// Hidden until ShowTitle enables it, so it can't be tapped during the opening move.
		TapToCont.enabled = false;
		print(-Screen.height/1000);
		// Every panel starts inactive; the coroutines chosen below are the only way one appears at
		// startup.
		GamemodeHolder.SetActive(false);
		OptionsHolder.SetActive(false);
		this.gameObject.GetComponent<OptionGui_page>().enabled = false;
        UpgradeHolder.SetActive(false);
        this.gameObject.GetComponent<UpgradeGui_page>().enabled = false;
       
        // Back from a failed run without the upgrade request: drop the popup ad and go straight to
        // the options view, clearing fromfail so a later menu load shows the title again.
        if (TryagainGui_page.fromfail && !TryagainGui_page.showupgradefromtry)
        {
            IntegerAdsManager.Instance.HidePopupAd();
            Hording_go = GameObject.Find("hording");
            CamRef = CamRef2;
            print("HidePopUp");
            StartCoroutine("ShowOptions");
            TryagainGui_page.fromfail = false;
        }
        else if(TryagainGui_page.fromfail && TryagainGui_page.showupgradefromtry )
        {
            
            print("try Check...............");
            SpeedPos = 2;
            SpeedRot = 0.8f;
            CamRef = CamRef3;
            OptionsHolder.SetActive(false);
            GamemodeHolder.SetActive(false);
            this.gameObject.GetComponent<OptionGui_page>().enabled = false;
            StartCoroutine("ShowUpgrade");

        }
        else {StartCoroutine("ShowTitle");}
		

		//Get Unlocked Car info
		
		if(PlayerPrefs.GetString(gameEnum.car0) == "true"){carPaint.IsVehiclesBuyed[0] = 1;}
		// Only the exact string "true" marks an item as bought; any other stored value leaves the
		// entry as it was, since nothing here clears the flags.
		if(PlayerPrefs.GetString(gameEnum.car1) == "true"){carPaint.IsVehiclesBuyed[1] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car2) == "true"){carPaint.IsVehiclesBuyed[2] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car3) == "true"){carPaint.IsVehiclesBuyed[3] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car4) == "true"){carPaint.IsVehiclesBuyed[4] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car5) == "true"){carPaint.IsVehiclesBuyed[5] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car6) == "true"){carPaint.IsVehiclesBuyed[6] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car7) == "true"){carPaint.IsVehiclesBuyed[7] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car8) == "true"){carPaint.IsVehiclesBuyed[8] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car9) == "true"){carPaint.IsVehiclesBuyed[9] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car10) == "true"){carPaint.IsVehiclesBuyed[10] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car11) == "true"){carPaint.IsVehiclesBuyed[11] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car12) == "true"){carPaint.IsVehiclesBuyed[12] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car13) == "true"){carPaint.IsVehiclesBuyed[13] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car14) == "true"){carPaint.IsVehiclesBuyed[14] = 1;}
		if(PlayerPrefs.GetString(gameEnum.car15) == "true"){carPaint.IsVehiclesBuyed[15] = 1;}

		if(PlayerPrefs.GetString(gameEnum.Paint0) == "true"){carPaint.IsColorBuyed[0] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint1) == "true"){carPaint.IsColorBuyed[1] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint2) == "true"){carPaint.IsColorBuyed[2] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint3) == "true"){carPaint.IsColorBuyed[3] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint4) == "true"){carPaint.IsColorBuyed[4] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint5) == "true"){carPaint.IsColorBuyed[5] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint6) == "true"){carPaint.IsColorBuyed[6] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint7) == "true"){carPaint.IsColorBuyed[7] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Paint8) == "true"){carPaint.IsColorBuyed[8] = 1;}

		if(PlayerPrefs.GetString(gameEnum.Rim0) == "true"){carPaint.IsRimsBuyed[0] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim1) == "true"){carPaint.IsRimsBuyed[1] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim2) == "true"){carPaint.IsRimsBuyed[2] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim3) == "true"){carPaint.IsRimsBuyed[3] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim4) == "true"){carPaint.IsRimsBuyed[4] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim5) == "true"){carPaint.IsRimsBuyed[5] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim6) == "true"){carPaint.IsRimsBuyed[6] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim7) == "true"){carPaint.IsRimsBuyed[7] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Rim8) == "true"){carPaint.IsRimsBuyed[8] = 1;}

		if(PlayerPrefs.GetString(gameEnum.Tatoo0) == "true"){carPaint.IsVinylsBuyed[0] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo1) == "true"){carPaint.IsVinylsBuyed[1] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo2) == "true"){carPaint.IsVinylsBuyed[2] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo3) == "true"){carPaint.IsVinylsBuyed[3] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo4) == "true"){carPaint.IsVinylsBuyed[4] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo5) == "true"){carPaint.IsVinylsBuyed[5] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo6) == "true"){carPaint.IsVinylsBuyed[6] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo7) == "true"){carPaint.IsVinylsBuyed[7] = 1;}
		if(PlayerPrefs.GetString(gameEnum.Tatoo8) == "true"){carPaint.IsVinylsBuyed[8] = 1;}

        // Runs on every opening path, so the secondary camera always starts at pose 0.
        moveMoregameCAM(0, 0.7f);

		}
	
	/// <summary>
	/// Yields once before showing the title, then arms ShowTitle_mc so Update accepts the tap on
	/// TapToCont.
	/// </summary>
	IEnumerator ShowTitle () 
	{
		yield return new WaitForSeconds (0f);
        if (!TryagainGui_page.fromfail && !camfollow.fromIngame)
        {
            ParticleEffectt.SetActive(true);
            TapToCont.enabled = true;
        }
        else
        {
            if (camfollow.fromIngame)
            {
              
                ParticleEffectt.SetActive(true);
                TapToCont.enabled = true;
            }
           
        }
		// Cleared after use so the flag only affects the first title display after a return from
		// the game.
		camfollow.fromIngame = false;
		ShowTitle_mc = true;
		Hording_go = GameObject.Find ("hording");
	}

	/// <summary>
	/// Starts the secondary camera's move to pose 1 after 2.5 s, and activates the options panel
	/// after 1 s while the main camera is still travelling toward CamRef2.
	/// </summary>
	IEnumerator ShowOptions () 
	{
        moveMoregameCAM(1, 2.5f);
        yield return new WaitForSeconds (1.0f);
        print("show optionnssss ");
        OptionsHolder.SetActive(true);
        this.gameObject.GetComponent<OptionGui_page>().enabled = true;

	}

    /// <summary>
    /// Waits 1.5 s for the move toward CamRef3, then shows the upgrade panel with only the paint
    /// board enabled; the board setup is skipped if UpgradeGui_page has no instance yet.
    /// </summary>
    IEnumerator ShowUpgrade()
    {
        yield return new WaitForSeconds(1.5f);
        UpgradeHolder.SetActive(true);
        print("upgrade now" + UpgradeHolder);
        this.gameObject.GetComponent<UpgradeGui_page>().enabled = true;
        if (UpgradeGui_page.mee)
        {
            UpgradeGui_page.mee.UpgradePaintBoard.enabled = true;
            UpgradeGui_page.mee.UpgradeRimBoard.enabled = false;
            UpgradeGui_page.mee.UpgradeVinylBoard.enabled = false;

        }
    }

    /// <summary>
    /// Activates the game-mode holder after 1 s but enables OptionGui_page, the component that owns
    /// its Continue and Back textures.
    /// </summary>
    IEnumerator ShowGamemode()
    {
        yield return new WaitForSeconds(1.0f);
        print("show gamemode ");
        GamemodeHolder.SetActive(true);
        print("show gamemode ");
        this.gameObject.GetComponent<OptionGui_page>().enabled = true;
    }

	void Update () {


        

        // Runs before the click handling, so a target changed by a click takes effect on the next
        // frame.
        transform.position = Vector3.Lerp(transform.position, CamRef.position, Time.deltaTime * SpeedPos);
		transform.rotation = Quaternion.Slerp(transform.rotation, CamRef.rotation, Time.deltaTime * SpeedRot);

        // Clicks on a collider named "TaptoContinue" start the same move to options as the
        // TapToCont rect test below.
        if (Input.GetMouseButtonDown(0))
        {
             ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit))
            {


                if (hit.transform.name == "TaptoContinue")
                {
                    SpeedPos = 1f;
                    SpeedRot = 2f;
                    TapToCont.enabled = false;
                    CamRef = CamRef2;
                    print("dd");
                    StartCoroutine("ShowOptions");
                }
                
                
            }
      }

        // The checks below run in order on the same click; each branch deactivates the panel it
        // came from, so that click does not also fire a later branch.
        if (Input.GetMouseButtonDown(0))
        {
            // The tap counts only when the title is up and no panel holder is active.
            if (ShowTitle_mc && !GamemodeHolder.activeInHierarchy && !OptionsHolder.activeInHierarchy && !UpgradeHolder.activeInHierarchy)
			{
                if (TapToCont.GetScreenRect().Contains(Input.mousePosition))
                {
					IntegerAdsManager.Instance.HidePopupAd();
                    SpeedPos= 1f;
                    SpeedRot = 2f;
					TapToCont.enabled = false;
					CamRef = CamRef2;
                    print("aa");
                    StartCoroutine("ShowOptions");
                }
			}
			
		if (GamemodeHolder.activeInHierarchy)
			{

                // Continue on the game-mode panel: hide options and game mode, turn toward CamRef3
                // and open the upgrade panel after its delay.
                if (OptionGui_page.mee.ContinueGui.GetScreenRect().Contains(Input.mousePosition))
                {
                    print("continue.....click " + OptionGui_page.mee.ContinueGui.enabled);
                    SpeedPos = 2f;
                    SpeedRot = 0.8f;
                    CamRef = CamRef3;
                    OptionsHolder.SetActive(false);
                    GamemodeHolder.SetActive(false);
                    this.gameObject.GetComponent<OptionGui_page>().enabled = false;
                    StartCoroutine("ShowUpgrade");
                }
                

                   
                
			}
            if (GamemodeHolder.activeInHierarchy)
            {

                // Back on the game-mode panel: return to CamRef2, activate options immediately,
                // restart the ShowOptions delay and call OptionGui_page's Start again.
                if (OptionGui_page.mee.BackGui.GetScreenRect().Contains(Input.mousePosition))
                {
					IntegerAdsManager.Instance.ShowPopupAd();
                    SpeedPos = 2f;
                    SpeedRot = 0.8f;
                    CamRef = CamRef2;
                    UpgradeHolder.SetActive(false);
                    this.gameObject.GetComponent<UpgradeGui_page>().enabled = false;
                    OptionsHolder.SetActive(true);
                    GamemodeHolder.SetActive(false);
                    this.gameObject.GetComponent<OptionGui_page>().enabled = true;
                    print("bbddd");
                    StartCoroutine("ShowOptions");
                    OptionGui_page.mee.Start();
                }
            }
            // Skipped while an upgrade popup is open, so clicks on the popup don't reach the
            // buttons beneath it.
            if (!UpgradeGui_page.popupshowing && UpgradeHolder.activeInHierarchy)
            {
                if (UpgradeGui_page.mee.ContinueGui.GetScreenRect().Contains(Input.mousePosition) && UpgradeGui_page.mee.ContinueGui.enabled)
                {

                    // Loading.levelName names the scene the "loading" scene moves on to; loadNow
                    // is reset to false before the switch.
                    Loading.loadNow = false;
                    Loading.levelName = ("MainGame");
                    Application.LoadLevel("loading");
                    UpgradeHolder.SetActive(false);
                    this.gameObject.GetComponent<UpgradeGui_page>().enabled = false;
                    print("car to drive " + carPaint.carNumm + " color : " + carPaint.CarColor[carPaint.carNumm] + " rims :" + carPaint.VehicleRims[carPaint.carNumm] + " ::aa");
                }
            }

            if (!UpgradeGui_page.popupshowing && UpgradeHolder.activeInHierarchy)
            {
                if (UpgradeGui_page.mee.BackGui.GetScreenRect().Contains(Input.mousePosition))
                {
                    // When the upgrade panel was reached from a failed run, Back reloads the menu
                    // scene and clears both flags, so Start opens the title instead of returning
                    // here.
                    if (TryagainGui_page.fromfail)
                    {
                        Application.LoadLevel("NewMenu");
                        TryagainGui_page.fromfail = false;
                        TryagainGui_page.showupgradefromtry = false;
                    }
                    else
                    {
                        // Otherwise return to CamRef2 and show the game-mode panel again after
                        // ShowGamemode's delay.
                        SpeedPos = 2f;
                        SpeedRot = 0.8f;
                        CamRef = CamRef2;
                        UpgradeHolder.SetActive(false);
                        this.gameObject.GetComponent<UpgradeGui_page>().enabled = false;
                        print("bb");
                        StartCoroutine("ShowGamemode");
                    }
                }
            }
        }
	}
}
