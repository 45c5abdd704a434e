/*
 * Drives the race scene through Play's typed commands and checks car control against fixed
 * expected values: axes and tap zones, gears, braking and steering from set wheel rpm, opponent
 * steering and waypoints, damage, pickups, nitro and pausing. Each test starts with no saved
 * prefs, so any pref is set before the scene command that loads it. Cars are fetched by name only
 * after that scene exists.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CarTests : Play {
	[Fact]
	public void DrivingTakesTheAxesTouchZonesAndAutoGas () {
		// Gas 1 passes the vertical axis straight to torque, so 0.5 in gives 0.5 out. With gas 0
		// further down, torque is 1 even with the axis at 0.
		PlayerPrefs.SetInt ("gas", 1);
		Type ("scene race", "axis Vertical 0.5", "axis Horizontal 1", "frames 2");
		CarControl car = Get<CarControl> ("car0");
		Assert.Equal (0.5f, car.inputTorque);
		Assert.Equal (40, car.wColSteer[0].steerAngle);
		Assert.Equal (0, car.wColDrive[0].brakeTorque);
		Type ("tap 100 100");
		Assert.Equal (-1, car.inputSteer);
		Type ("tap 400 100");
		Assert.Equal (1, car.inputSteer);
		Type ("tap 1200 300");
		Assert.Equal (-1, car.inputTorque);
		PlayerPrefs.SetInt ("gas", 0);
		Type ("scene race", "axis Vertical 0", "frames 1");
		Assert.Equal (1, Get<CarControl> ("car0").inputTorque);
	}

	[Fact]
	public void GearsShiftUpAboveMaxAndDownBelowMinEngineRpm () {
		Type ("scene race", "frames 1");
		CarControl car = Get<CarControl> ("car0");
		Type ("wheels car0 1187 0 0", "frames 1");
		Assert.Equal (1, car.currentGear);
		Type ("wheels car0 1037 0 0", "frames 60");
		Assert.Equal (0, car.currentGear);
	}

	[Fact]
	public void InputAgainstTheTravelBrakes () {
		PlayerPrefs.SetInt ("gas", 1);
		Type ("scene race", "axis Vertical -1", "frames 1");
		CarControl car = Get<CarControl> ("car0");
		// Vertical -1 against wheels turning forward at 300 rpm is expected to brake: every wheel
		// gets maxBrake and the drive wheels get no motor torque, until input 1 releases all
		// brakes.
		Type ("wheels car0 300 0 0", "frames 2");
		Assert.All (car.wColAll, wheel => Assert.Equal (car.maxBrake, wheel.brakeTorque));
		Assert.Equal (0, car.wColDrive[0].motorTorque);
		Type ("axis Vertical 1", "frames 2");
		Assert.All (car.wColAll, wheel => Assert.Equal (0, wheel.brakeTorque));
	}

	[Fact]
	public void SteeringNarrowsWithSpeedDownToMinSteer () {
		Type ("scene race", "frames 1");
		CarControl car = Get<CarControl> ("car0");
		Type ("wheels car0 398 0 0", "frames 1");
		// The precision argument compares to two decimals, so 398 rpm must give a steer within
		// 0.005 of 20.
		Assert.Equal (20, car.steer, 2);
		Type ("wheels car0 1000 0 0", "frames 1");
		Assert.Equal (car.minSteer, car.steer);
	}

	[Fact]
	public void AnOpponentSteersToItsWaypointAndReversesWhenStuck () {
		Type ("scene race", "frames 1");
		CarControl opponent = Get<CarControl> ("car2");
		Assert.True (opponent.inputSteer > 0);
		Assert.Equal (1, opponent.inputTorque);
		Type ("frames 110");
		Assert.True (opponent.isRear);
		Assert.Equal (-1, opponent.inputTorque);
		Assert.True (opponent.inputSteer < 0);
	}

	[Fact]
	public void OnlyTheCurrentWaypointCountsAndWrappingCountsALap () {
		// Waypoint2 is ignored while car4 still needs waypoint1. After waypoint1, Finish triggers
		// waypoint1 again, which is ignored because 2 is now due, then 2, 3 and 4. The last one
		// wraps currentWaypoint to 0 and counts lap 1.
		Type ("scene race", "trigger car4 waypoint2");
		CarControl opponent = Get<CarControl> ("car4");
		Assert.Equal (0, opponent.currentWaypoint);
		Type ("trigger car4 waypoint1");
		Assert.Equal (1, opponent.currentWaypoint);
		Assert.Equal ("4", Get<GUIText> ("playerPlace").text);
		Finish ("car4");
		Assert.Equal (1, opponent.lap);
		Assert.Equal (0, opponent.currentWaypoint);
	}

	[Fact]
	public void DamagePickupsNitroSmokeAndHealthBars () {
		// CO2 later comes to 6, twice this Nitro_0 level, just as Nitro_0 2 gives 4 in the next
		// test.
		PlayerPrefs.SetInt ("Nitro_0", 3);
		PlayerPrefs.SetInt ("Damag_0", 2);
		Type ("scene race", "frames 10");
		CarControl car = Get<CarControl> ("car0");
		Type ("collide car0 car1 5", "trigger rocket(Clone) car0", "hold 1200 100 1", "trigger car2 bolt(Clone)");
		Assert.Equal (830, car.hitPoints);
		Assert.Equal (987, Get<CarControl> ("car2").hitPoints);
		Assert.Equal (34, Get<GUITexture> ("healthBarColor").pixelInset.width);
		Assert.Equal (4, GUI.drawn.Count (d => d.StartsWith ("box Bar")));
		// An HP pickup restores 1000. A CO2 pickup right after it would be ignored, as the next
		// test shows, so 50 frames pass first.
		Type ("trigger car0 HP");
		Assert.Equal (1000, car.hitPoints);
		Type ("frames 50", "trigger car0 CO2");
		Assert.Equal (6, car.CO2);
		Type ("hold 950 100 2");
		Assert.Equal (5, car.inputTorque);
		Assert.True (car.CO2 < 6);
		car.hitPoints = 150;
		Type ("frames 1");
		Assert.True (car.smoke.activeSelf);
		Assert.False (car.fire.activeSelf);
	}

	[Fact]
	public void HitPointsStayUnderTheUpgradedMaximumAndASecondPickupWithinASecondIsIgnored () {
		PlayerPrefs.SetInt ("HP_0", 1);
		PlayerPrefs.SetInt ("Nitro_0", 2);
		Type ("scene race", "frames 1");
		CarControl car = Get<CarControl> ("car0");
		Type ("collide car0 car1 5");
		Assert.Equal (1030, car.hitPoints);
		Type ("trigger car0 HP", "trigger car0 CO2");
		Assert.Equal (1100, car.hitPoints);
		Assert.Equal (0, car.CO2);
		Type ("frames 50", "trigger car0 CO2");
		Assert.Equal (4, car.CO2);
	}

	[Fact]
	public void ASlowOrLowCollisionDoesNoDamage () {
		Type ("scene race", "frames 1", "collide car0 HP 2");
		Get<Transform> ("car0").position = new Vector3 (0, 0.8f, 0);
		Type ("collide car0 HP 5");
		Assert.Equal (1000, Get<CarControl> ("car0").hitPoints);
		Assert.Null (GameObject.Find ("sparks(Clone)"));
	}

	[Fact]
	public void EscapeOrHoldingPausePausesAndPlayOrExitResumes () {
		Type ("scene race", "frames 1", "key escape");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (640, Get<GUITexture> ("pausedMenu").pixelInset.width);
		Type ("key escape");
		Assert.Equal (1, Time.timeScale);
		Type ("hold 1200 680 2");
		Assert.Equal (0, Time.timeScale);
		Type ("tap 800 260");
		Assert.Equal (1, Time.timeScale);
		Type ("hold 1200 680 2", "tap 450 260");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("garage", Application.loadedLevelName);
		// Split yields one piece more than the separator occurs, so this counts three
		// interstitials across the pause and exit taps.
		Assert.Equal (3, printed.ToString ().Split ("ad: interstitial shown").Length - 1);
	}
}
