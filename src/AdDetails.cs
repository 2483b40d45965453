/*
 * One popup ad's icons: their textures and the URLs that a tap on them opens.
 */
using UnityEngine;

public class AdDetails
{
	public Texture LeftIconTexture;
	public Texture RightIconTexture;
	public string LeftIconURL;
	public string RightIconURL;
}
