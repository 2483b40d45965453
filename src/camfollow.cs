/*
 * The race camera: follows target at camoffSet, turned by camlookAt (PathChanger eases both). It
 * keeps the run's clock (the time raced, and the time left that timer pickups raise), ends the run
 * on a crash or when the time runs out by showing the results page, and runs the pause panel's
 * resume and menu controls.
 */
using UnityEngine;

public class camfollow : MonoBehaviour {
	public static camfollow mee;
	public static bool fromIngame;
	public static bool InHelp;
	public static GUITexture BoosterGui;
	public static int countDownSeconds;
	public static int displayMinutes;
	public static int displaySeconds;
	public static int displayMinutes2;
	public static int displaySeconds2;

	public Transform target;
	public Vector3 camlookAt = new Vector3(0f, -180f, 0f);
	public Vector3 camoffSet = new Vector3(-12f, 8.1f, 0f);
	public bool stopthiscamera;
	public GameObject aireffect;
	public GUITexture PauseGui;
	public GameObject PauseHolderr;
	public GUITexture boosterGui;
	public GUIText timeText;
	public GameObject resultsPage;
	public GUITexture resumeGui;
	public GUITexture menuGui;

	float raced;

	void Awake () {
		mee = this;
	}

	void Start () {
		BoosterGui = boosterGui;
		BoosterGui.enabled = false;
		aireffect.SetActive(false);
		PauseHolderr.SetActive(false);
		stopthiscamera = false;
		InHelp = false;
		countDownSeconds = 60;
		displayMinutes = 0;
		displaySeconds = 0;
	}

	void Update () {
		if (PauseHolderr.activeSelf && Input.GetMouseButtonDown(0)) {
			if (resumeGui.GetScreenRect().Contains(Input.mousePosition)) {
				PauseHolderr.SetActive(false);
				Time.timeScale = 1f;
				carControlls.Ispause = false;
				carControlls.mee.GetComponent<AudioSource>().volume = 1f;
			}
			if (menuGui.GetScreenRect().Contains(Input.mousePosition)) {
				Time.timeScale = 1f;
				carControlls.Ispause = false;
				fromIngame = true;
				Loading.loadNow = false;
				Loading.levelName = "NewMenu";
				Application.LoadLevel("loading");
			}
		}
		if (stopthiscamera)
			return;
		// Scaled time, so a pause stops the clock. Each new whole second raced is taken off the
		// time left.
		raced += Time.deltaTime;
		int whole = (int)raced;
		countDownSeconds -= whole - (displayMinutes * 60 + displaySeconds);
		displayMinutes = whole / 60;
		displaySeconds = whole % 60;
		displayMinutes2 = countDownSeconds / 60;
		displaySeconds2 = countDownSeconds % 60;
		timeText.text = displayMinutes2 + ":" + displaySeconds2.ToString("00");
		if (countDownSeconds <= 0)
			carControlls.mee.controls = false;
		if (!carControlls.mee.controls) {
			stopthiscamera = true;
			TryagainGui_page.onSecondCall = true;
			resultsPage.SetActive(true);
		}
	}

	void LateUpdate () {
		if (stopthiscamera)
			return;
		transform.position = target.position + camoffSet;
		transform.rotation = Quaternion.Euler(camlookAt);
	}
}
