/*
 * Holds shared static strings that other scripts read by field name: total coins, play count, 16
 * cars, 9 paints, 9 rims, 9 tattoos, a no-ads flag, store pack names and a sign-in flag. The
 * fields are static and not readonly, so any script can reassign them.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour
{
	public static string TotalCoins = "Score";

	public static string Noofplays = "Noofplaysa";

	/// <summary>
	/// Field indices start at 0 but the values start at 1, so car0 holds "myCar1" and car15 holds
	/// "myCar16".
	/// </summary>
	public static string car0 = "myCar1";

	public static string car1 = "myCar2";

	public static string car2 = "myCar3";

	public static string car3 = "myCar4";

	public static string car4 = "myCar5";

	public static string car5 = "myCar6";

	public static string car6 = "myCar7";

	public static string car7 = "myCar8";

	public static string car8 = "myCar9";

	public static string car9 = "myCar10";

	public static string car10 = "myCar11";

	public static string car11 = "myCar12";

	public static string car12 = "myCar13";

	public static string car13 = "myCar14";

	public static string car14 = "myCar15";

	public static string car15 = "myCar16";

	public static string Paint0 = "paint0";

	public static string Paint1 = "paint1";

	public static string Paint2 = "paint2";

	public static string Paint3 = "paint3";

	public static string Paint4 = "paint4";

	public static string Paint5 = "paint5";

	public static string Paint6 = "paint6";

	public static string Paint7 = "paint7";

	public static string Paint8 = "paint8";

	public static string Rim0 = "rim0";

	public static string Rim1 = "rim1";

	public static string Rim2 = "rim2";

	public static string Rim3 = "rim3";

	public static string Rim4 = "rim4";

	public static string Rim5 = "rim5";

	public static string Rim6 = "rim6";

	public static string Rim7 = "rim7";

	public static string Rim8 = "rim8";

	/// <summary>
	/// The values are spelled "tato", not "Tatoo", so code that builds these strings itself must
	/// match the values.
	/// </summary>
	public static string Tatoo0 = "tato0";

	public static string Tatoo1 = "tato1";

	public static string Tatoo2 = "tato2";

	public static string Tatoo3 = "tato3";

	public static string Tatoo4 = "tato4";

	public static string Tatoo5 = "tato5";

	public static string Tatoo6 = "tato6";

	public static string Tatoo7 = "tato7";

	public static string Tatoo8 = "tato8";

	public static string NoAds = "NoAds";

	/// <summary>
	/// All seven pack fields hold the same string, so they cannot be told apart by value.
	/// </summary>
	public static string miniPack = "hi";

	public static string boosterPack = "hi";

	public static string proPack = "hi";

	public static string superPack = "hi";

	public static string megaPack = "hi";

	public static string ultraPack = "hi";

	public static string hugePack = "hi";

	/// <summary>
	/// This is a string, not a bool, so callers compare text.
	/// </summary>
	public static string gplusclicked = "false";

	private void Start()
	{
	}
}
