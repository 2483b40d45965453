/*
 * Cycles three option settings on the options screen. Clicking the object named controlss,
 * handside or gameType hides the current marker, advances the matching static index with
 * wrap-around and shows the next marker. The indices are static, so they survive scene loads.
 * "play" sets the Loading fields, then loads new_theme 1. A tap on ContinueGui while the options
 * holder is up hides it and opens the game-mode page.
 */
using UnityEngine;

public class OptionGui_page : MonoBehaviour {
	RaycastHit hit = new RaycastHit();
	Ray ray=new Ray();

	public GameObject[] controlsType ;
	public GameObject[] indiamode;
	public GameObject[] gameType;
	

	/// <summary>
	/// controlNum and gameNum wrap at 3 and handNum at 2, so each array needs at least that many
	/// entries.
	/// </summary>
	public static int controlNum= 0 ;
	public static int handNum=0;
	public static int gameNum=0;
	public GUISkin Customskin;
	public GUITexture ContinueGui, BackGui;
	public static OptionGui_page mee;
	void Awake () { mee = this; }
		public void Start () {
		// Shows the markers for the stored choices, so a return to this screen shows the earlier
		// picks.
		controlsType[controlNum].SetActive(true);
		indiamode[handNum].SetActive(true);
		gameType[gameNum].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			if(ContinueGui.GetScreenRect().Contains(Input.mousePosition) && MenuPage.mee.OptionsHolder.activeInHierarchy){
				MenuPage.mee.OptionsHolder.SetActive(false);
				MenuPage.mee.StartCoroutine("ShowGamemode");
			}
			ray=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(ray,out hit)){
				print (hit.transform.name+" :: ");
				if(hit.transform.name=="controlss"){
					controlsType[controlNum].SetActive(false);
					controlNum++;
					if(controlNum>=3){
						controlNum=0;
					}
					controlsType[controlNum].SetActive(true);
				}
				if(hit.transform.name=="handside"){
					indiamode[handNum].SetActive(false);
					handNum++;
					if(handNum>=2){
						handNum=0;
					}
					indiamode[handNum].SetActive(true);
				}
				if(hit.transform.name=="gameType"){
					gameType[gameNum].SetActive(false);
					gameNum++;
					if(gameNum>=3){
						gameNum=0;
					}
					gameType[gameNum].SetActive(true);
				}


				if(hit.transform.name=="play"){
					Loading.loadNow = false;
					Loading.levelName = "level2";
					Application.LoadLevel("new_theme 1");
				}
				
			}
		}
	}

	void OnGUI(){

	}

}
