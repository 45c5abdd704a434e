/*
 * Runs races to their end through Play.Finish. It checks the countdown, the place text, the money
 * and championship points paid per place, the unpaid result after death, and division changes
 * after a ten-race season. A championship race is set up either by the isChampionship pref or by
 * taps through the championship menu before the race scene loads.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Play {
	[Fact]
	public void CountdownFreesTheCarsAndAWinPaysAndTapLoadsTheGarage () {
		Type ("scene race", "frames 1");
		// During the countdown the opponents are kinematic. After 240 more frames the text reads
		// GO!!! and car3 is no longer kinematic.
		Assert.Equal ("5", Get<GUIText> ("countDown").text);
		Assert.True (Get<Rigidbody> ("car3").isKinematic);
		Type ("frames 240");
		Assert.Equal ("GO!!!", Get<GUIText> ("countDown").text);
		Assert.False (Get<Rigidbody> ("car3").isKinematic);
		Assert.Equal ("3", Get<GUIText> ("playerPlace").text);
		Finish ("car0");
		Assert.Equal ("1", Get<GUIText> ("playerPlace").text);
		Assert.Equal ("2", Get<GUIText> ("playerLap").text);
		Assert.True (GameObject.Find ("playerWin"));
		Assert.Equal (300, Pref ("playerMoney"));
		Assert.False (PlayerPrefs.HasKey ("playerScore"));
		Type ("tap 640 360");
		Assert.Equal ("garage", Application.loadedLevelName);
		Assert.EndsWith ("ad: interstitial shown\nlevel loaded: garage\n", printed.ToString ());
	}

	[Fact]
	public void ThePlaceCountsOnlyActiveCarsAhead () {
		Type ("scene race", "frames 1");
		GameObject.Find ("car2").SetActive (false);
		Type ("frames 1");
		Assert.Equal ("2", Get<GUIText> ("playerPlace").text);
	}

	[Theory]
	[InlineData (0, "playerWin", 300, 3)]
	[InlineData (1, "secondPlace", 200, 2)]
	[InlineData (2, "thirdPlace", 100, 1)]
	[InlineData (4, "playerLoose", 50, 0)]
	public void EachPlacePaysItsMoneyAndChampionshipPoints (int ahead, string result, int money, int points) {
		PlayerPrefs.SetInt ("isChampionship", 1);
		Type ("scene race", "frames 1");
		// Setting lap 2 on cars 1 through ahead puts that many opponents in front when car0
		// finishes; 4 covers every opponent from car1 to car4.
		for (int i = 1; i <= ahead; i++)
			Get<CarControl> ("car" + i).lap = 2;
		Finish ("car0");
		Assert.True (GameObject.Find (result));
		Assert.Equal (money, Pref ("playerMoney"));
		Assert.Equal (points, Pref ("playerScore"));
		Assert.Equal (1, Pref ("playerRaceProgress"));
	}

	[Fact]
	public void AChampionshipFromTheMenuScoresAndAQuickRaceDoesNot () {
		Type ("scene championship", "tap 300 400", "tap 400 200", "tap 200 300", "scene race", "frames 1");
		Finish ("car0");
		Assert.Equal (3, Pref ("playerScore"));
		Assert.Equal (1, Pref ("playerRaceProgress"));
		Type ("tap 640 360", "scene mainMenu", "tap 1000 400", "scene race", "frames 1");
		Finish ("car0");
		// Two wins at 300 each give 600. The quick race leaves the score at 3 and the progress at
		// 1 from the championship race.
		Assert.Equal (600, Pref ("playerMoney"));
		Assert.Equal (3, Pref ("playerScore"));
		Assert.Equal (1, Pref ("playerRaceProgress"));
	}

	[Fact]
	public void ThePlayersDeathStopsTheCarAndEndsTheRaceUnpaid () {
		PlayerPrefs.SetInt ("gas", 1);
		Type ("scene race", "axis Vertical 1", "frames 1");
		CarControl car = Get<CarControl> ("car0");
		// Negative hit points are expected to kill the car within two frames.
		car.hitPoints = -5;
		Type ("frames 2");
		Assert.False (car.isAlife);
		Assert.True (car.fire.activeSelf);
		Assert.Equal (0, car.inputTorque);
		Assert.True (GameObject.Find ("playerLoose"));
		Finish ("car0");
		Assert.False (PlayerPrefs.HasKey ("playerMoney"));
	}

	[Theory]
	[InlineData ("c", 25, "b")]
	[InlineData ("b", 25, "a")]
	[InlineData ("b", 24, "c")]
	public void AfterTenRaces25PromotesAnd24ResetsAndANewSeasonStarts (string division, int score, string after) {
		PlayerPrefs.SetInt ("isChampionship", 1);
		PlayerPrefs.SetString ("division", division);
		// A win adds 3 points, so the tenth race ends on exactly the given score. 25 promotes c to
		// b or b to a, and 24 sends b back to c. A lock key for the new division is saved unless
		// that division is c.
		PlayerPrefs.SetInt ("playerScore", score - 3);
		PlayerPrefs.SetInt ("playerRaceProgress", 9);
		Type ("scene race", "frames 1");
		Finish ("car0");
		Type ("tap 640 360");
		Assert.Equal (after, PlayerPrefs.GetString ("division"));
		Assert.Equal (0, Pref ("playerScore"));
		Assert.Equal (0, Pref ("playerRaceProgress"));
		Assert.Equal (after != "c", PlayerPrefs.HasKey ("isLockedDiv" + after.ToUpper ()));
	}
}
