/*
 * The race's path pieces, read by PathChanger with one index: piece i is AllPaths_go[i] ("Turn"+i),
 * its trigger PathTriggers_go[i] ("PathTrigger"+i) and its end point P_go[i] ("p"+i). Also the HUD
 * texts that carControlls writes.
 */
using UnityEngine;

public class AllPaths : MonoBehaviour {
	public static AllPaths mee;

	public GameObject[] AllPaths_go;
	public GameObject[] PathTriggers_go;
	public GameObject[] P_go;

	public GUIText sppedtext;
	public GUIText oboxx;
	public GUIText oboxx2;

	void Awake () {
		mee = this;
	}
}
