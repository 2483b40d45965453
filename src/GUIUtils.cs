/*
 * Finds a GUITexture by its object's name (an active object) and fits its pixelInset to the
 * screen with guiControl.buttoncalculations against 1280x720, keeping its aspect ratio, as
 * JControlledCar fits tiltcontrol.
 */
using UnityEngine;

public static class GUIUtils
{
	public static GUITexture FindAndFit(string name)
	{
		GUITexture tex = GameObject.Find(name).guiTexture;
		guiControl.buttoncalculations(tex.pixelInset.width, tex.pixelInset.height, 1280, 720);
		tex.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);
		return tex;
	}
}
