/*
 * Drives the MainGame race through host commands: pedals, steering per control type, traffic per
 * game mode, pickups and close passes, path pieces and camera framing, and the results, end and
 * pause flows. Collisions are raised with hit on named objects, and outcomes are read from the
 * scripts' static and mee fields.
 */
using System;
using UnityEngine;
using Xunit;

public class RaceTests : Harness
{
	/// <summary>
	/// The z values traffic may sit at; a negative z counts as the near side below.
	/// </summary>
	static readonly float[] lanes = { -4.5f, -1.5f, 1.5f, 4.2f };

	static Vector3 At(string name) { return Find(name).transform.position; }

	static GameObject[] Traffic() { return GameObject.FindGameObjectsWithTag("enemycars"); }

	[Fact]
	public void PedalsAndUpDownKeysSetSpeedAndDistance()
	{
		Boot("MainGame");
		Run("wait 1");
		float distance = carControlls.mee.LevelDistance;
		// The same checks run for the on-screen pedals and then the up and down keys.
		foreach (string[] pedals in new[] { new[] { "hold accelerator 2", "hold brake 2" }, new[] { "key up 2", "key down 2" } })
		{
			Run("wait 1", pedals[0]);
			// Two seconds of speeding must pass 27 in both the script and the rigidbody.
			Assert.True(carControlls.speed > 27 && Find("Player").rigidbody.velocity.x > 27);
			Assert.True(carControlls.mee.LevelDistance > distance + 0.5f);
			distance = carControlls.mee.LevelDistance;
			Assert.Equal(distance + "kms", AllPaths.mee.oboxx.text);
			Run(pedals[1]);
			Assert.Equal(5f, carControlls.speed);
			Assert.True(Find("Player").rigidbody.velocity.x < 7);
			distance = carControlls.mee.LevelDistance;
		}
	}

	[Theory]
	[InlineData(-1, "key right 0.5", "key left 0.5")]
	[InlineData(0, "tilt 0.5|wait 0.5|tilt 0", "tilt -0.5|wait 0.5|tilt 0")]
	[InlineData(1, "hold wheel 0.5 80", "hold wheel 0.5 -80")]
	[InlineData(2, "hold right 0.5", "hold left 0.5")]
	public void EachControlTypeSteersTheCar(int control, string right, string left)
	{
		Boot("MainGame");
		// Control -1 keeps the editor platform and uses arrow keys; the others switch to Android
		// and set controlNum 0, 1 or 2.
		if (control >= 0) Run("platform Android");
		OptionGui_page.controlNum = Math.Max(control, 0);
		Run("wait 1");
		float z = At("Player").z;
		Run(right.Split('|'));
		// Steering right lowers z by more than 1; left raises it.
		Assert.True(At("Player").z < z - 1);
		z = At("Player").z;
		Run(left.Split('|'));
		Assert.True(At("Player").z > z + 1);
		// Driven to the left edge, the car still steers back.
		for (int i = 0; i < 3; i++) Run(left.Split('|'));
		z = At("Player").z;
		Run(right.Split('|'));
		Assert.True(At("Player").z < z - 1);
	}

	[Fact]
	public void TrafficSpawnsAheadOrBehindInItsLanesAndDirections()
	{
		Boot("MainGame");
		// After 5.1 s standing, one car spawns 17 to 22 units behind, the Alerter as far ahead in
		// its lane.
		Run("wait 5.1");
		GameObject car = Assert.Single(Traffic());
		Assert.InRange(car.transform.position.x - At("Player").x, -22, -17);
		Assert.InRange(At("Alerter").x - At("Player").x, 17, 22);
		Assert.Equal(car.transform.position.z, At("Alerter").z);

		bool[] sides = new bool[2];
		foreach (int[] mode in new[] { new[] { 0, 0 }, new[] { 1, 0 }, new[] { 1, 1 }, new[] { 2, 1 } })
		{
			Boot("MainGame");
			OptionGui_page.gameNum = mode[0];
			OptionGui_page.handNum = mode[1];
			Run("key up 5.1");
			// Driving forward, the first car instead spawns 190 to 201 units ahead.
			Assert.InRange(Assert.Single(Traffic()).transform.position.x - At("Player").x, 190, 201);
			Run("key up 3");
			foreach (GameObject enemy in Traffic())
			{
				Vector3 p = enemy.transform.position;
				Assert.Contains(p.z, lanes);
				bool near = p.z < 0;
				sides[near ? 0 : 1] = true;
				// Traffic runs backward only in game mode 1, on the near side when handNum is 0,
				// else the far side; mode {1,0} at z -1.5 gives -1.
				int way = mode[0] == 1 && near == (mode[1] == 0) ? -1 : 1;
				Assert.Equal(way, Math.Sign(enemy.rigidbody.velocity.x));
				// In modes 1 and 2 near-side cars face the other way, a negative rotation w.
				Assert.Equal(mode[0] != 0 && near ? -1 : 1, Math.Sign(enemy.transform.rotation.w));
			}
		}
		Assert.True(sides[0] && sides[1]);
	}

	[Fact]
	public void PickupsScoreBoostAndAddTime()
	{
		Boot("MainGame");
		Run("wait 1", "hit Player Coin0");
		carControlls car = carControlls.mee;
		Assert.Equal(10, car.levelScore);
		Assert.False(Find("Coin0").activeSelf);
		int left = camfollow.countDownSeconds;
		Run("hit Player Timer0");
		Assert.Equal(left + 20, camfollow.countDownSeconds);
		Assert.False(camfollow.BoosterGui.enabled);
		Run("hit Player Booster0");
		Assert.True(carControlls.BoosterIs && camfollow.BoosterGui.enabled && camfollow.mee.aireffect.activeSelf);
		GameObject enemy = Find("enemycar1");
		enemy.SetActive(true);
		enemy.transform.position = At("Player") + new Vector3(4, 0, 0);
		// Boosted, the crash leaves controls on; enemycar1 gets Boosterpart enabled, rises above y
		// 2, and 0.3 s later both are off.
		Run("hit Player enemycar0", "hit CubeNormal enemycar1", "wait 0.3");
		Assert.True(car.controls);
		Assert.True(enemy.GetComponent<Boosterpart>().enabled);
		Assert.True(enemy.transform.position.y > 2);
		Run("wait 0.3");
		Assert.False(enemy.activeSelf || enemy.GetComponent<Boosterpart>().enabled);
		// Eleven seconds on, the boost is over, so a crash stops controls.
		Run("wait 11");
		Assert.False(carControlls.BoosterIs || camfollow.BoosterGui.enabled);
		Run("hit Player enemycar0");
		Assert.False(car.controls);
	}

	/// <summary>
	/// Score by z offset: 12 gives 100, 9.75 gives 250, 8 gives 500, 5 gives 1000, 15 nothing; a
	/// coin gives 10; boosted, nothing.
	/// </summary>
	[Theory]
	[InlineData("enemycar1", 12f, false, 100)]
	[InlineData("enemycar1", 9.75f, false, 250)]
	[InlineData("enemycar1", 8f, false, 500)]
	[InlineData("enemycar1", 5f, false, 1000)]
	[InlineData("enemycar1", 15f, false, 0)]
	[InlineData("Coin0", 5f, false, 10)]
	[InlineData("enemycar1", 5f, true, 0)]
	public void ClosePassBonusByDistance(string other, float distance, bool boosted, int gain)
	{
		Boot("MainGame");
		Run("wait 0.5");
		if (boosted) Run("hit Player Booster0");
		GameObject player = Find("Player");
		player.rigidbody.isKinematic = true;
		Find(other).transform.position = player.transform.position + new Vector3(0, 0, distance);
		Run("hit CubeNormal " + other, "wait 0.5");
		Assert.Equal(gain, carControlls.mee.levelScore);
		Assert.Equal(gain > 10 ? 1 : 0, carControlls.mee.CloseOverTakes);
	}

	[Fact]
	public void PathTriggerPlacesNextPieceAndCameraFramesPiecesFourAndFive()
	{
		Boot("MainGame");
		Run("wait 0.5");
		// A clock long enough for the camera's slow easing to settle each time.
		camfollow.countDownSeconds = 600;
		float y = camfollow.mee.camlookAt.y;
		for (int i = 0; i < 3; i++)
		{
			float end = PathChanger.mainRef_arj.transform.position.x;
			Run("hit Player " + PathChanger.CurrentCurveTrigger.name, "wait 80");
			Assert.Equal(end, PathChanger.newCurve.transform.position.x);
			Assert.Equal(PathChanger.newCurve.transform, PathChanger.CurrentCurveTrigger.transform.parent);
			bool framed = PathChanger.newCurveName == 4 || PathChanger.newCurveName == 5;
			// With the fixed seed only the second trigger lands on piece 4 or 5, lowering the
			// look-at and the camera to 5.6 over the player.
			Assert.Equal(i == 1, framed);
			Assert.Equal(framed ? -86.63f : y, camfollow.mee.camlookAt.y, 1);
			Assert.Equal(framed ? 5.6f : 8.1f, Camera.main.transform.position.y - At("Player").y, 1);
		}
	}

	[Fact]
	public void PathChangerPicksFourOrFiveEveryThirdCallElseThePair()
	{
		Boot("MainGame");
		Run("wait 0.5");
		int last = 0;
		for (int call = 1; call <= 30; call++)
		{
			Run("hit Player " + PathChanger.CurrentCurveTrigger.name);
			int next = Array.IndexOf(AllPaths.mee.AllPaths_go, PathChanger.newCurve);
			// The pair partner of n is n+1 for even n and n-1 for odd, so 2 goes to 3 and 3 to 2.
			bool pair = next == (last % 2 == 0 ? last + 1 : last - 1);
			// Calls 1, 4, 7 and so on pick 4 or 5; after those comes any other piece but the last.
			if (call % 3 == 1) Assert.True(next == 4 || next == 5);
			else if (last != 4 && last != 5) Assert.True(pair);
			else Assert.True(next != last && next != 4 && next != 5);
			last = next;
		}
	}

	[Fact]
	public void ResultsPageAddsTheRunsBonusesToTheSavedCoins()
	{
		Boot("MainGame");
		MenuPage.TotalCoins = 1000;
		Run("wait 3");
		Find("enemycar1").transform.position = At("Player") + new Vector3(0, 0, 11);
		// A coin, the close pass, two seconds' driving, then a crash ends the run.
		Run("hit Player Coin0", "hit CubeNormal enemycar1", "key up 2", "hit Player enemycar0", "wait 1");
		carControlls car = carControlls.mee;
		TryagainGui_page page = Find("TryagainPage").GetComponent<TryagainGui_page>();
		Assert.True(page.gameObject.activeSelf);
		Assert.Equal(1, car.CloseOverTakes);
		int time = camfollow.displayMinutes * 60 + camfollow.displaySeconds;
		Assert.Equal(5, time);
		Assert.Contains(": " + car.LevelDistance + " km", page.TotalDistanceText.text);
		Assert.Contains(": 1", page.OvertakesText.text);
		Assert.Contains(": 50 $", page.TimeBonusText.text);
		Assert.Contains(": " + (10 + 100) + " $", page.ScoreeText.text);
		// Saved 1000 plus distance times 10, the 50 time bonus, another 50 and the 110 score,
		// truncated to int and saved.
		int total = (int)(1000f + (car.LevelDistance * 10 + 50f + 50f + 110f));
		Assert.Equal(total + "", page.LevelScore.text);
		Assert.Equal(total, PlayerPrefs.GetInt(gameEnum.TotalCoins));
	}

	[Theory]
	[InlineData("ContinueGui", "scene: MainGame", "Player")]
	[InlineData("BackGui", "scene: NewMenu", "OptionsHolder")]
	[InlineData("upragdebtn", "scene: NewMenu", "UpgradeHolder")]
	[InlineData("facebooks", ".share(", null)]
	[InlineData("MoreGui", "purchaseFailedEvent", null)]
	public void ResultsPageButtons(string button, string printed, string shown)
	{
		Boot("MainGame");
		Run("wait 1", "hit Player enemycar0", "wait 1");
		string output = Run("tap " + button, "wait 3");
		Assert.Contains(printed, output);
		if (shown != null) Assert.True(Find(shown).activeInHierarchy);
	}

	[Theory]
	[InlineData("hit Player enemycar0", "1:00")]
	[InlineData("wait 59.8", "0:00")]
	public void RunEndsOnCrashOrWhenTimeRunsOut(string end, string left)
	{
		Boot("MainGame");
		Run("wait 0.1", end);
		Assert.False(Find("TryagainPage").activeSelf);
		Run("wait 0.3");
		carControlls car = carControlls.mee;
		Assert.False(car.controls);
		Assert.True(camfollow.mee.stopthiscamera && Find("TryagainPage").activeSelf);
		Assert.False(TryagainGui_page.onSecondCall);
		float distance = car.LevelDistance;
		// Once ended, driving changes neither distance nor speed.
		Run("key up 2");
		Assert.Equal(distance, car.LevelDistance);
		Assert.Equal(0f, carControlls.speed);
		// The clock still shows 1:00 after a quick crash and 0:00 when time ran out.
		Assert.Equal(left, camfollow.mee.timeText.text);
	}

	[Fact]
	public void PauseStopsRaceResumeGoesOnMenuReturnsToTitle()
	{
		Boot("MainGame");
		Run("wait 1", "tap PauseGui");
		float x = At("Player").x;
		int left = camfollow.countDownSeconds;
		Run("wait 2");
		Assert.True(carControlls.Ispause && Find("PauseHolderr").activeSelf);
		Assert.Equal(x, At("Player").x);
		Assert.Equal(left, camfollow.countDownSeconds);
		Run("tap resumeGui", "wait 2");
		Assert.False(carControlls.Ispause || Find("PauseHolderr").activeSelf);
		Assert.Equal(1f, Find("Player").audio.volume);
		Assert.True(At("Player").x > x + 30 && camfollow.countDownSeconds < left);
		Run("tap PauseGui", "tap menuGui");
		Assert.True(camfollow.fromIngame);
		Assert.Contains("scene: NewMenu", Run("wait 2"));
		Assert.True(Find("ParticleEffectt").activeSelf);
		Assert.False(camfollow.fromIngame);
	}
}
