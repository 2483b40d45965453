/*
 * Computes a button scale factor in steps through static fields, and buttoncalculations runs the
 * steps in order. With width w, height h, page size p and screen m, zval = (w/h) · (m / (w·m/p)),
 * which is p/h.
 */
using UnityEngine;

public class guiControl : MonoBehaviour
{
	public static float zval;

	public static float xval;

	public static float xdashval;

	public static float ydashval;

	public static float buttonwidth;

	public static float buttonheight;

	public static float pageres;

	public static float minscreen;

	public static void xfun(float buttonwidth, float buttonheight)
	{
		guiControl.xval = buttonwidth / buttonheight;
	}

	public static void xdashfun(float buttonwidth, float pageres, float minscreen)
	{
		guiControl.xdashval = buttonwidth * minscreen / pageres;
	}

	public static void ydashfun(float minscreen, float xdashval)
	{
		guiControl.ydashval = minscreen / xdashval;
	}

	public static void zfun()
	{
		guiControl.zval = guiControl.xval * guiControl.ydashval;
	}

	/// <summary>
	/// Example: w 200, h 50, p 1024, m 768 gives xval 4, xdashval 150, ydashval 5.12 and zval
	/// 20.48. A zero input gives infinity or NaN, not an exception.
	/// </summary>
	public static void buttoncalculations(float buttonwidth, float buttonheight, float pageres, float minscreen)
	{
		guiControl.xfun(buttonwidth, buttonheight);
		guiControl.xdashfun(buttonwidth, pageres, minscreen);
		// Must follow xdashfun, because it reads xdashval.
		guiControl.ydashfun(minscreen, guiControl.xdashval);
		guiControl.zfun();
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
