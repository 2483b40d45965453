/*
 * Walks the menu scenes by tapping objects by name and waiting simulated seconds: title, options,
 * game mode, garage, buying cars and tiles, and the loading scene. Each Boot saves, resets and
 * reloads prefs, so coins set beforehand are what the game starts with, and a second Boot shows
 * that purchases were saved.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Harness
{
	// Title, options, game mode, garage (with its tile prices up).
	void ToGarage()
	{
		Boot();
		// Each tap is followed by a wait long enough for its page slide; the two OptionsContinue
		// taps pass options, then game mode.
		Run("wait 1", "tap TapToCont", "wait 1.5", "tap OptionsContinue", "wait 1.5", "tap OptionsContinue", "wait 3.5");
	}

	static bool On(string name) { return Find(name).activeInHierarchy; }

	static UpgradeGui_page Garage { get { return UpgradeGui_page.mee; } }

	[Fact]
	public void TitleOptionsAndGameModeLeadToGarage()
	{
		Boot();
		Run("wait 1", "tap TapToCont", "wait 1.5");
		Assert.True(On("OptionsHolder"));
		Run("tap OptionsContinue", "wait 1.5");
		Assert.False(On("OptionsHolder"));
		Assert.True(On("GamemodeHolder"));
		Run("tap OptionsBack", "wait 1.5");
		Assert.True(On("OptionsHolder"));
		Assert.False(On("GamemodeHolder"));
		Run("tap OptionsContinue", "wait 1.5", "tap OptionsContinue", "wait 2");
		Assert.False(On("GamemodeHolder"));
		Assert.True(On("UpgradeHolder"));
		Assert.True(Find("Main Camera").GetComponent<UpgradeGui_page>().enabled);
	}

	[Fact]
	public void OptionsCycleAndWrapAround()
	{
		Boot();
		Run("wait 1", "tap TapToCont", "wait 1.5");
		OptionGui_page page = OptionGui_page.mee;
		// Each case pairs the tile tapped with its marker objects and a getter for the static
		// index, read again after every tap.
		var cases = new[] {
			new { tap = "controlss", markers = page.controlsType, num = (System.Func<int>)(() => OptionGui_page.controlNum) },
			new { tap = "handside", markers = page.indiamode, num = (System.Func<int>)(() => OptionGui_page.handNum) },
			new { tap = "gameType", markers = page.gameType, num = (System.Func<int>)(() => OptionGui_page.gameNum) } };
		foreach (var c in cases)
			for (int k = 1; k <= c.markers.Length; k++)
			{
				Run("tap " + c.tap);
				// After k taps the index is k modulo the marker count; with three markers, taps
				// give 1, 2, 0.
				Assert.Equal(k % c.markers.Length, c.num());
				// Only the marker at the current index is active.
				for (int m = 0; m < c.markers.Length; m++) Assert.Equal(m == c.num(), c.markers[m].activeSelf);
			}
	}

	[Fact]
	public void GarageShowsCarsAndWalksThem()
	{
		ToGarage();
		string labels = Run("labels");
		foreach (string s in new[] { "ThunderBolt", "Speed :100km/hr", "Power :100 bhp", "Weight :2105 lbs" }) Assert.Contains(s, labels);
		Assert.False(On("UpgradePrev"));
		Run("tap UpgradeNext", "wait 1.4");
		Assert.Equal(1, carPaint.carNumm);
		Assert.True(On("car1"));
		Assert.False(On("car0"));
		Assert.True(On("UpgradePrev"));
		Assert.Contains("Max 09", labels = Run("labels"));
		Assert.EndsWith("| 2000$", labels.Trim());
		// Fourteen more taps, each waiting out the slide, go from car 1 to car 15.
		for (int i = 2; i < 16; i++) Run("tap UpgradeNext", "wait 1.4");
		Assert.Equal(15, carPaint.carNumm);
		Assert.False(On("UpgradeNext"));
		Assert.EndsWith("| 60000$", Run("labels").Trim());
		Run("tap UpgradePrev", "wait 1.4");
		Assert.Equal(14, UpgradeGui_page.CarCount);
		Assert.True(On("car14"));
		Assert.True(On("UpgradeNext"));
	}

	[Fact]
	public void BuyWithTooFewCoinsOpensPopupLeadingToStore()
	{
		ToGarage();
		// With no coins set, car 1's 2000 price is out of reach, so Buy opens the popup and
		// nothing is marked owned.
		Run("tap UpgradeNext", "wait 1.4", "tap UpgradeBUy");
		Assert.True(On("buyPopupGroup"));
		Assert.Equal(0, carPaint.IsVehiclesBuyed[1]);
		// A 0.05 wait catches the loading scene before it goes on to store.
		Assert.Contains("scene: loading", Run("tap buyButton", "wait 0.05"));
		Assert.Contains("scene: store", Run("wait 1"));
		Assert.Equal("store", Application.loadedLevelName);
	}

	[Fact]
	public void CarBoughtWithEnoughCoinsStaysOwned()
	{
		// Set before ToGarage, whose Boot saves and reloads prefs, so the game starts with these
		// coins.
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 5000);
		ToGarage();
		Run("tap UpgradeNext", "wait 1.4", "tap UpgradeBUy");
		Assert.Equal(1, carPaint.IsVehiclesBuyed[1]);
		Assert.Equal(3000, MenuPage.TotalCoins);
		Assert.True(On("unlockpopUp"));
		Assert.True(Garage.ContinueGui.enabled);
		// A new Boot re-reads the saved prefs; the purchase and the balance must survive it.
		Boot();
		Run("wait 1");
		Assert.Equal(1, carPaint.IsVehiclesBuyed[1]);
		Assert.Equal(3000, MenuPage.TotalCoins);
		// The last car, too.
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 61000);
		ToGarage();
		for (int i = 1; i < 16; i++) Run("tap UpgradeNext", "wait 1.4");
		Run("tap UpgradeBUy");
		Boot();
		Run("wait 1");
		Assert.Equal(1, carPaint.IsVehiclesBuyed[15]);
		// 61000 less the last car's 60000 price leaves 1000.
		Assert.Equal(1000, MenuPage.TotalCoins);
	}

	[Fact]
	public void TilesBuyAndPutOnPaintRimsAndVinyls()
	{
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 5000);
		ToGarage();
		GameObject car = Find("car0");
		Run("tap UpgradePaint", "tap Tiles3", "tap UpgradeRims", "tap Tiles4", "tap UpgradeVinyls", "tap Tiles5");
		// The balance charges 400, 600 and 1200 for paint 3, rims 4 and vinyl 5.
		Assert.Equal(5000 - 400 - 600 - 1200, MenuPage.TotalCoins);
		Assert.Equal(carPaint.Paints[3], car.renderer.material.color);
		Assert.Equal(carPaint.Paints[4], car.transform.Find("Rims").renderer.material.color);
		Assert.Same(Garage.VinylTextures[5], car.renderer.material.mainTexture);
		// Tile 0 on vinyls and then on paint puts the defaults back at no cost.
		Run("tap Tiles0", "tap UpgradePaint", "tap Tiles0");
		Assert.Same(Garage.VinylTextures[0], car.renderer.material.mainTexture);
		Assert.Equal(carPaint.Paints[0], car.renderer.material.color);
		Assert.Equal(2800, MenuPage.TotalCoins);
		Boot();
		Run("wait 1");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { carPaint.IsColorBuyed[3], carPaint.IsRimsBuyed[4], carPaint.IsVinylsBuyed[5] });
		Assert.Equal(0, carPaint.IsColorBuyed[4]);
		Assert.Equal(2800, MenuPage.TotalCoins);
	}

	// Car: owned (Buy hidden), exact price, too few; item: exact price, owned (no cost), too few.
	[Fact]
	public void BuyingRules()
	{
		// 2200 pays exactly for paint tile 1 (200) and car 1 (2000), leaving 0.
		PlayerPrefs.SetInt(gameEnum.TotalCoins, 2200);
		ToGarage();
		Run("tap UpgradeBUy");
		Assert.False(UpgradeGui_page.popupshowing);
		Run("tap Tiles1", "tap UpgradeNext", "wait 1.4", "tap UpgradeBUy", "tap unlockedcloadPopup");
		Assert.Equal(new[] { 1, 1 }, new[] { carPaint.IsColorBuyed[1], carPaint.IsVehiclesBuyed[1] });
		Assert.Equal(0, MenuPage.TotalCoins);
		// Owned tile 1 is put on again with no popup and no cost.
		Run("tap Tiles1");
		Assert.False(UpgradeGui_page.popupshowing);
		Assert.Equal(1, carPaint.CarColor[1]);
		// Unowned tile 2 with 0 coins opens the popup; the paint stays 1.
		Run("tap Tiles2");
		Assert.True(On("buyPopupGroup"));
		Assert.Equal(0, carPaint.IsColorBuyed[2]);
		Assert.Equal(1, carPaint.CarColor[1]);
		// Car 2 with 0 coins also opens the popup and buys nothing.
		Run("tap cloadPopup", "tap UpgradeNext", "wait 1.4", "tap UpgradeBUy");
		Assert.True(UpgradeGui_page.popupshowing);
		Assert.Equal(0, carPaint.IsVehiclesBuyed[2]);
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.TotalCoins));
	}

	[Fact]
	public void ContinueDrivesShownCarWithItsLooks()
	{
		// These prefs mark car 1, paint 2 and rims 6 as owned, so the taps below apply them.
		PlayerPrefs.SetString(gameEnum.car1, "true");
		PlayerPrefs.SetString(gameEnum.Paint2, "true");
		PlayerPrefs.SetString(gameEnum.Rim6, "true");
		ToGarage();
		Run("tap UpgradeNext", "wait 1.4", "tap Tiles2", "tap UpgradeRims", "tap Tiles6");
		Assert.Contains("scene: loading", Run("tap ContinueGui", "wait 0.05"));
		Assert.Contains("scene: MainGame", Run("wait 1"));
		// In the race, model1 is active for car 1 and carries the chosen paint and rims.
		GameObject model = Find("model1");
		Assert.True(model.activeSelf);
		Assert.False(Find("model0").activeSelf);
		Assert.Equal(carPaint.Paints[2], model.renderer.material.color);
		Assert.Equal(carPaint.Paints[6], model.transform.Find("Rims").renderer.material.color);
	}

	[Fact]
	public void BackReturnsToGameModeOrReloadsMenuAfterUpgrade()
	{
		ToGarage();
		Run("tap BackGui", "wait 1.5");
		Assert.False(On("UpgradeHolder"));
		Assert.True(On("GamemodeHolder"));
		Boot();
		// Set after Boot, before the wait, these flags open the menu on the garage.
		TryagainGui_page.fromfail = TryagainGui_page.showupgradefromtry = true;
		Run("wait 3.5");
		Assert.True(On("UpgradeHolder"));
		// On that path Back reloads NewMenu instead and clears both flags.
		Assert.Contains("scene: NewMenu", Run("tap BackGui", "wait 0.05"));
		Assert.False(TryagainGui_page.fromfail || TryagainGui_page.showupgradefromtry);
		Run("wait 1");
		Assert.True(Find("TapToCont").guiTexture.enabled);
		Assert.False(On("UpgradeHolder"));
	}

	[Fact]
	public void LoadingFitsBackgroundShowsAdAndLoadsLevel()
	{
		Boot("loading");
		GUITexture bg = Find("loadingBg").guiTexture;
		bg.pixelInset = new Rect(10, 20, 640, 360);
		Loading.levelName = "MainGame";
		string printed = Run("wait 1");
		Assert.Equal(new Rect(0, 0, 640, 360), bg.pixelInset);
		Assert.Contains("displayInterstital", printed);
		Assert.Contains("scene: MainGame", printed);
	}
}
