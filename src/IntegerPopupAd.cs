/*
 * On the prefab Prefabs/PopupAd: two icons, the children LeftIcon and RightIcon, laid out at the
 * screen's left and right edges. A tap on an icon opens its URL.
 */
using UnityEngine;

public class IntegerPopupAd : MonoBehaviour
{
	public Texture LeftIconTexture;
	public Texture RightIconTexture;
	public string LeftURL;
	public string RightURL;
	public string PublisherName;
	public GameObject LeftIcon;
	public GameObject RightIcon;

	void Awake ()
	{
		if (LeftIcon == null)
			LeftIcon = transform.Find ("LeftIcon").gameObject;
		if (RightIcon == null)
			RightIcon = transform.Find ("RightIcon").gameObject;
	}

	/// <summary>
	/// The main camera maps world x,y 1:1 to screen pixels.
	/// </summary>
	public void SetPositions ()
	{
		Place (LeftIcon, 90, LeftIconTexture);
		Place (RightIcon, 1190, RightIconTexture);
	}

	void Place (GameObject icon, float x, Texture texture)
	{
		icon.transform.position = new Vector3 (x, 360, 0);
		icon.transform.localScale = new Vector3 (120, 120, 1);
		if (texture != null)
			icon.renderer.material.mainTexture = texture;
	}

	void Update ()
	{
		RaycastHit hit;
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit)) {
			if (hit.transform.gameObject == LeftIcon)
				Application.OpenURL (LeftURL);
			else if (hit.transform.gameObject == RightIcon)
				Application.OpenURL (RightURL);
		}
	}
}
