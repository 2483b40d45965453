/*
 * Checks the ad manager end to end: each test boots the game through Harness, drives it with Run
 * command strings and inspects what was printed or the fields of IntegerAdsManager.Instance.
 * Expected values come from allcomman.xml through X, so the assertions follow the config in
 * Resources.folder rather than fixed literals. Ad isolates the output of one ShowAd call. The
 * network test points XmlUrl at a loopback HttpListener that serves a changed copy and checks that
 * the served values win.
 */
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class AdsTests : Harness
{
	/// <summary>
	/// Read once when the class initialises, so a later change of Resources.folder, as in
	/// ConfigServedAtXmlUrlIsTaken, doesn't change it.
	/// </summary>
	static readonly string local = File.ReadAllText(Path.Combine(Resources.folder, "allcomman.xml"));

	/// <summary>
	/// Parses the text on each call and walks down from the root's Config element, so
	/// X("MenuPopup", "LeftIconURL") gives the text of Config/MenuPopup/LeftIconURL; a missing
	/// element leaves e null and throws.
	/// </summary>
	static string X(params string[] path)
	{
		XElement e = XDocument.Parse(local).Root.Element("Config");
		foreach (string p in path) e = e.Element(p);
		return e.Value;
	}

	static IntegerAdsManager M { get { return IntegerAdsManager.Instance; } }

	// What one ShowAd call printed, with the frames of `after` seconds run next.
	string Ad(GameState state, float after = 0)
	{
		// Recording the length first lets Substring return only what this call, and the optional
		// wait, added.
		int from = Printed.Length;
		M.ShowAd(state);
		if (after > 0) Run("wait " + after);
		return Printed.Substring(from);
	}

	const string Rate = "showRatePopup(\"IntegerAdsManager\", \"RateCallBack\")";

	[Fact]
	public void StartReadsLocalConfigWithoutNetwork()
	{
		Boot();
		Assert.Contains("Admob id : " + X("AdmobID"), Printed);
		Assert.Contains("Appodeal.initialize(" + X("AppodealKey") + ", 2)", Printed);
		Assert.Contains("Config read from allcomman", Printed);
		string shown = Run("show IntegerAdsManager");
		string[][] fields = { new[] { "AdmobXmlData", "AdmobStates" }, new[] { "AppodealData", "AppodealStates" }, new[] { "CurrentIDPopupInfo", "PopupStates" },
			new[] { "CurrentIDLeftPopupInfo", "LeftPopupStates" }, new[] { "CurrentIDRightPopupInfo", "RightPopupStates" } };
		// Each pair names a manager field as shown and the config element whose text it should
		// hold.
		foreach (string[] f in fields) Assert.Contains(f[0] + " = \"" + X(f[1]) + "\"", shown);
		Assert.Contains("levelCompAddDelay = " + X("LevelCompleteAdDelay"), shown);
		Assert.Contains("levelFailAddDelay = " + X("LevelFailAdDelay"), shown);
	}

	[Fact]
	public void ConfigServedAtXmlUrlIsTaken()
	{
		// Binding port 0 lets the system pick a free loopback port; the probe is stopped at once
		// so HttpListener can take that port.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		string dir = Path.Combine(Path.GetTempPath(), "res-" + System.Guid.NewGuid());
		Directory.CreateDirectory(dir);
		// The temporary config differs from the shipped one only in XmlUrl, which now points at
		// the local server.
		string mine = local.Replace(X("XmlUrl"), url);
		File.WriteAllText(Path.Combine(dir, "allcomman.xml"), mine);
		// The served copy also changes AppodealStates and LevelFailAdDelay, so those two values
		// show which config was taken, while AdmobStates is the same in both.
		string served = mine.Replace("<AppodealStates>" + X("AppodealStates"), "<AppodealStates>0,1")
			.Replace("<LevelFailAdDelay>" + X("LevelFailAdDelay"), "<LevelFailAdDelay>7");
		HttpListener http = new HttpListener();
		http.Prefixes.Add(url);
		http.Start();
		// Answers a single request with the served text and handles no more.
		Task.Run(() =>
		{
			HttpListenerContext c = http.GetContext();
			byte[] b = Encoding.UTF8.GetBytes(served);
			c.Response.OutputStream.Write(b, 0, b.Length);
			c.Response.Close();
		});
		string old = Resources.folder;
		Resources.folder = dir;
		try
		{
			Boot();
			Assert.Contains("Config read from " + url, Printed);
			Assert.Equal("0,1", M.AppodealData);
			Assert.Equal(7f, M.levelFailAddDelay);
			Assert.Equal(X("AdmobStates"), M.AdmobXmlData);
		}
		finally
		{
			// Restores the folder and removes the temporary files even when an assertion fails, so
			// later tests read the shipped config.
			Resources.folder = old;
			http.Stop();
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void MenuShowsAdAndPopupThatTapToContinueHides()
	{
		Boot();
		Run("wait 1");
		Assert.Contains("AdMobAndroid.requestInterstital(" + X("AdmobID") + ")", Printed);
		Assert.Contains("displayInterstital", Printed);
		Assert.DoesNotContain("Appodeal.show", Printed);
		IntegerPopupAd popup = Find("PopupAd").GetComponent<IntegerPopupAd>();
		Assert.True(popup.LeftIcon.activeSelf && popup.RightIcon.activeSelf);
		Assert.Contains("OpenURL: " + X("MenuPopup", "LeftIconURL"), Run("tap LeftIcon"));
		Run("wait 1", "tap TapToCont");
		Assert.True(popup.renderer.enabled);
		foreach (GameObject icon in new[] { popup.LeftIcon, popup.RightIcon })
			Assert.False(icon.renderer.enabled || icon.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void CrashShowsFailAdsThenRateDialogAndShare()
	{
		Boot("MainGame");
		string crash = Run("wait 1", "hold accelerator 1", "hit Player enemycar0", "wait 3");
		Assert.Contains("Appodeal.show(2)", crash);
		Assert.DoesNotContain(Rate, crash);
		IntegerPopupAd popup = Find("PopupAd").GetComponent<IntegerPopupAd>();
		Assert.Equal(X("LevelFailPopup", "LeftIconURL"), popup.LeftURL);
		Assert.True(popup.LeftIcon.activeSelf);
		Assert.False(popup.RightIcon.activeSelf);
		string again = Ad(GameState.LEVEL_FAIL);
		Assert.Contains(Rate, again);
		Assert.DoesNotContain("Appodeal.show", again);
		// 'rated' is longer than two characters, so the rate popup is expected to stop.
		Run("send IntegerAdsManager RateCallBack rated");
		Assert.DoesNotContain(Rate, Ad(GameState.LEVEL_FAIL));
		Assert.Contains("share(\"" + X("GameName") + "\", \"" + X("MarketLink") + "\")", Run("tap facebooks"));
	}

	[Fact]
	public void PromoCodeChecks()
	{
		Boot();
		Assert.Contains("showToast(\"PromoCode is incorrect..\")", Run("send IntegerAdsManager PromoCallBack wrong"));
		// The lower-cased code is expected to pass without a toast, so the check ignores case.
		Assert.DoesNotContain("showToast", Run("send IntegerAdsManager PromoCallBack " + X("PromoCode").ToLower()));
		// Setting the code's PlayerPrefs key to 1 makes the same code count as used.
		PlayerPrefs.SetInt(X("PromoCode"), 1);
		Assert.Contains("used already", Run("send IntegerAdsManager PromoCallBack " + X("PromoCode")));
	}

	// Within the delay: no ad, the rate popup for level complete and fail only, until a rating
	// longer than two characters comes back; after the delay the ad is shown again.
	[Fact]
	public void DelayGateAndRatePopup()
	{
		Boot();
		Run("wait 1");
		string fail = Ad(GameState.LEVEL_FAIL, 1);
		Assert.DoesNotContain("Appodeal.show", fail);
		Assert.Contains(Rate, fail);
		Assert.Contains(Rate, Ad(GameState.LEVEL_COMPLETE));
		Assert.DoesNotContain(Rate, Ad(GameState.MENU));
		// 'no' has only two characters, so the popup keeps coming; 'yes' has three and stops it.
		Run("send IntegerAdsManager RateCallBack no");
		Assert.Contains(Rate, Ad(GameState.LEVEL_FAIL));
		Run("send IntegerAdsManager RateCallBack yes");
		Assert.DoesNotContain(Rate, Ad(GameState.LEVEL_FAIL));
		// Waiting out AdDelayTime opens the gate again, so both networks show.
		Run("wait " + AdIDs.AdDelayTime);
		fail = Ad(GameState.LEVEL_FAIL, 1);
		Assert.Contains("Appodeal.show", fail);
		Assert.Contains("displayInterstital", fail);
	}

	[Fact]
	public void NoAdsShowsNoAdButRatePopupForLevelEnds()
	{
		Boot();
		Run("wait " + (AdIDs.AdDelayTime + 1));
		M.RemoveAds();
		foreach (GameState s in new[] { GameState.MENU, GameState.LEVEL_COMPLETE, GameState.LEVEL_FAIL })
		{
			string shown = Ad(s, 2);
			Assert.DoesNotContain("Appodeal.show", shown);
			Assert.DoesNotContain("displayInterstital", shown);
			Assert.Equal(s != GameState.MENU, shown.Contains(Rate));
		}
	}

	// After the delay, a state listed for neither network shows nothing (and no rate popup); a
	// MENU not listed for AdMob turns IsMenuAdOn off; a listed state shows both.
	[Fact]
	public void ListsChooseTheNetworks()
	{
		Boot();
		Run("wait " + (AdIDs.AdDelayTime + 1));
		// Replaces AdMob's state list at run time; per the comment above, MENU and LEVEL_COMPLETE
		// are then listed for neither network.
		M.AdmobXmlData = "2";
		foreach (GameState s in new[] { GameState.MENU, GameState.LEVEL_COMPLETE })
		{
			string shown = Ad(s, 2);
			Assert.DoesNotContain("Appodeal.show", shown);
			Assert.DoesNotContain("displayInterstital", shown);
			Assert.DoesNotContain(Rate, shown);
		}
		Assert.False(M.IsMenuAdOn);
		string fail = Ad(GameState.LEVEL_FAIL, 2);
		Assert.Contains("Appodeal.show", fail);
		Assert.Contains("displayInterstital", fail);
	}
}
