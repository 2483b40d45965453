using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Harness
{
	static WheelCollider Wheel(string name) { return Find(name).GetComponent<WheelCollider>(); }

	static JControlledCar Car() { return Find("Car").GetComponent<JControlledCar>(); }

	[Fact]
	public void TitlePlayGoesThroughCarSelectionAndLoadingToRace()
	{
		Boot("Menu");
		Run("wait 0.2", "tap play", "wait 0.2", "tap play", "wait 1");
		Assert.Contains("scene: carSelection", Printed);
		Assert.Contains("scene: loading", Printed);
		Assert.Equal("MainGame", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsPlayReachesLevel2WhereTheCarDrivesItself()
	{
		Boot();
		Run("wait 1", "tap TapToCont", "wait 1.5", "tap play", "wait 1");
		Assert.Contains("scene: new_theme 1", Printed);
		Assert.Equal("level2", Application.loadedLevelName);
		Assert.NotEqual(0f, Wheel("FL").motorTorque);
		Assert.NotEqual(0f, Wheel("FR").motorTorque);
		Assert.Equal(0f, Wheel("RL").motorTorque);
		Run("tilt 0.5", "wait 0.1");
		Assert.Equal(15f, Wheel("FL").steerAngle, 3);
		Assert.Equal(15f, Wheel("FR").steerAngle, 3);
		Assert.Equal(0f, Wheel("RL").steerAngle);
		// t for one frame: the drive type moves on and every torque is cleared.
		Input.Set(false, Input.mousePosition, new[] { KeyCode.T });
		Player.Frame();
		Assert.Equal(JWheelType.All, Car().wheelDrive);
		Assert.All(new[] { "FL", "FR", "RL", "RR" }, w => Assert.True(Wheel(w).motorTorque == 0 && Wheel(w).brakeTorque == 0));
		// g: no longer automatic, the car stays in reverse and its negative accel brakes every wheel.
		Run("key g 0.1", "wait 0.1");
		Assert.False(Car().automatic);
		Assert.All(new[] { "FL", "FR", "RL", "RR" }, w => Assert.True(Wheel(w).motorTorque == 0 && Wheel(w).brakeTorque > 0));
		Run("hit Car obstacle");
		Assert.Equal(-2f, JControlledCar.health);
	}

	[Fact]
	public void Level1TiltHintShowsAndFadesAndAClickHidesAHint()
	{
		Boot("level1");
		Run("wait 1");
		GameObject tilt = Find("gamecontrols");
		Assert.False(tilt.activeSelf);
		Assert.Equal(new Rect(0, 0, 200, 100), tilt.guiTexture.pixelInset);
		float start = tilt.guiTexture.color.a;
		Run("wait 5");
		Assert.True(tilt.activeSelf);
		Run("wait 2.5");
		Assert.Equal(0.8f, tilt.guiTexture.color.a, 3);
		Assert.True(start < 0.8f);
		Run("wait 3");
		Assert.Equal(0f, tilt.guiTexture.color.a, 3);
		Run("tap tapshoot");
		Assert.False(Find("tapshoot").activeSelf);
		Assert.True(Find("tapzoom").activeSelf);
		// guibutoon and hitests on Hud run every frame with nothing to show but no fault.
		Assert.DoesNotContain("Exception", Printed);
	}

	[Fact]
	public void GearsShiftAutomaticallyAndStayInRange()
	{
		Boot("level2");
		Run("wait 0.2");
		JControlledCar car = Car();
		// Gear 1 with the fixed negative accel shifts down to reverse.
		Assert.Equal(0, car.CurrentGear);
		// Held still (accel 0), a low RPM shifts down to 1 and no further.
		JControlledCar.stopvehicle = true;
		car.CurrentGear = 3;
		Run("wait 0.2");
		Assert.Equal(1, car.CurrentGear);
		// A high RPM keeps the gear.
		foreach (WheelData w in car.wheels) w.col.rpm = 1000;
		car.CurrentGear = 3;
		car.MotorRPM = 2000;
		Run("wait 0.2");
		Assert.Equal(3, car.CurrentGear);
		// By hand, page up and page down stop at the top gear and at reverse.
		Run("key g 0.1");
		Run(Enumerable.Repeat("key page up 0.1", 4).ToArray());
		Assert.Equal(car.gearRatios.Length - 1, car.CurrentGear);
		Run(Enumerable.Repeat("key page down 0.1", 7).ToArray());
		Assert.Equal(0, car.CurrentGear);
	}

	[Fact]
	public void DriveTypeCyclesAndDrivesItsWheels()
	{
		Boot("level2");
		Run("wait 0.2");
		foreach (JWheelType type in new[] { JWheelType.All, JWheelType.Back, JWheelType.Front })
		{
			Run("key t 0.1");
			Assert.Equal(type, Car().wheelDrive);
			Assert.Equal(type != JWheelType.Back, Wheel("FL").motorTorque != 0);
			Assert.Equal(type != JWheelType.Front, Wheel("RR").motorTorque != 0);
		}
	}
}
