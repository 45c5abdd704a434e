/*
 * Checks the menu scenes through taps at fixed screen points, key presses and frame steps. Each
 * result is judged by the loaded level name, the saved prefs, the printed lines and what GUI
 * recorded as drawn. Tests that type no scene command act on whatever scene Example.Start leaves
 * open.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void MainMenuQuickRaceExitAndKeyQ () {
		Type ("tap 1000 400");
		Assert.Equal ("garage", Application.loadedLevelName);
		Type ("scene mainMenu", "key q");
		Assert.Equal ("garage", Application.loadedLevelName);
		Type ("scene mainMenu", "tap 1200 650");
		Assert.EndsWith ("ad: interstitial shown\nquit\n", printed.ToString ());
	}

	[Fact]
	public void ADownloadBonusIsPaidOnceAndItsButtonIsGoneOnTheNextLoad () {
		// The repeated tap on the same point pays nothing more, so the score is 10, not 20.
		Type ("tap 280 100", "tap 280 100");
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.ObreRen.Derby2", printed.ToString ());
		Assert.Equal (10, Pref ("playerScore"));
		// Across these four commands the score rises by only one more payment to 20, and
		// derbyDownload ends at 1.
		Type ("tap 500 100", "scene mainMenu", "tap 280 100", "tap 500 100");
		Assert.Equal (20, Pref ("playerScore"));
		Assert.Equal (1, Pref ("derbyDownload"));
	}

	[Fact]
	public void ChampionshipMenuNewYesContinueAndBack () {
		PlayerPrefs.SetInt ("playerScore", 7);
		PlayerPrefs.SetString ("division", "b");
		// Tapping 300 400 and then 400 200 starts a new championship. It opens division select,
		// resets the division from b to c, and resets playerScore from 7 to 0.
		Type ("scene championship", "tap 300 400", "tap 400 200");
		Assert.Equal ("selectDivision", Application.loadedLevelName);
		Assert.Equal ("c", PlayerPrefs.GetString ("division"));
		Assert.Equal (0, Pref ("playerScore"));
		Type ("scene championship", "tap 300 280");
		Assert.Equal ("garage", Application.loadedLevelName);
		Type ("scene championship", "tap 100 50");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueAndBackDoNothingWhileTheDialogIsOpenAndNoClosesIt () {
		// While the dialog opened by 300 400 is up, the taps at 300 280 and 100 50 change nothing.
		// After 900 200 closes it, 300 280 goes to the garage without creating playerScore.
		Type ("scene championship", "tap 300 400", "tap 300 280", "tap 100 50");
		Assert.Equal ("championship", Application.loadedLevelName);
		Type ("tap 900 200", "tap 300 280");
		Assert.Equal ("garage", Application.loadedLevelName);
		Assert.False (PlayerPrefs.HasKey ("playerScore"));
	}

	[Fact]
	public void DivisionSelectCBackAndKeyQ () {
		Type ("scene selectDivision", "tap 200 300");
		Assert.Equal ("garage", Application.loadedLevelName);
		Assert.Equal ("c", PlayerPrefs.GetString ("division"));
		Type ("scene selectDivision", "tap 100 40");
		Assert.Equal ("mainMenu", Application.loadedLevelName);
		// With no saved division at all, key q still stores c.
		PlayerPrefs.DeleteAll ();
		Type ("scene selectDivision", "key q");
		Assert.Equal ("c", PlayerPrefs.GetString ("division"));
	}

	[Fact]
	public void ALockedDivisionIgnoresTapsUntilItsKeyIsZero () {
		// Both taps are ignored while isLockedDivB is 1. Once the key is 0, the B marker is hidden
		// on load, the A marker stays, and 600 300 selects b.
		PlayerPrefs.SetInt ("isLockedDivB", 1);
		Type ("scene selectDivision", "tap 1000 300", "tap 600 300");
		Assert.Equal ("selectDivision", Application.loadedLevelName);
		Assert.True (GameObject.Find ("lockedDivB"));
		PlayerPrefs.SetInt ("isLockedDivB", 0);
		Type ("scene selectDivision", "frames 1");
		Assert.False (GameObject.Find ("lockedDivB"));
		Assert.True (GameObject.Find ("lockedDivA"));
		Type ("tap 600 300");
		Assert.Equal ("b", PlayerPrefs.GetString ("division"));
	}

	[Fact]
	public void OptionsSetGasQualityAndSoundWithTheirMarks () {
		Type ("tap 100 120");
		// Each quality tap sets both QualitySettings and the graphics pref: Simple saves 2 and
		// Fastest saves 0.
		Assert.Equal (QualityLevel.Simple, QualitySettings.currentLevel);
		Assert.Equal (2, Pref ("graphics"));
		Type ("tap 100 160");
		Assert.Equal (QualityLevel.Fast, QualitySettings.currentLevel);
		Type ("tap 100 200");
		Assert.Equal (QualityLevel.Fastest, QualitySettings.currentLevel);
		Assert.Equal (0, Pref ("graphics"));
		Assert.Equal (3, GUI.drawn.Count (d => d.StartsWith ("box radioButton")));
		Type ("tap 100 300", "tap 100 40", "frames 1");
		Assert.Equal (1, Pref ("gas"));
		Assert.Equal (1, Pref ("music"));
		Assert.Equal (1, GUI.drawn.Count (d => d.StartsWith ("box radioButton")));
	}

	[Fact]
	public void ASecondTapFlipsGasAndSoundBack () {
		Type ("tap 100 300", "tap 100 300", "tap 100 40", "tap 100 40");
		Assert.Equal (0, Pref ("gas"));
		Assert.Equal (0, Pref ("music"));
	}

	[Fact]
	public void SavedMusicPausesAndResumesAllAudio () {
		PlayerPrefs.SetInt ("music", 1);
		Type ("scene championship", "frames 1");
		Assert.True (AudioListener.pause);
		PlayerPrefs.SetInt ("music", 0);
		Type ("frames 1");
		Assert.False (AudioListener.pause);
	}

	[Fact]
	public void MusicPlaysAClipAndAnotherWhenPlaybackStops () {
		Type ("scene garage", "frames 1");
		AudioSource source = Get<AudioSource> ("music");
		Assert.True (source.isPlaying);
		// A stopped source with no clip is expected to be playing one of musicClips a frame later.
		source.Stop ();
		source.clip = null;
		Type ("frames 1");
		Assert.True (source.isPlaying);
		Assert.Contains (source.clip, Get<musicScript> ("music").musicClips);
	}

	[Fact]
	public void ShareButtonsOpenTheirPages () {
		Type ("tap 1200 50", "tap 1100 50", "tap 1000 50");
		string opened = printed.ToString ();
		Assert.Contains ("open URL http://www.facebook.com/dialog/feed?app_id=YOUR_FACEBOOK_APP_ID&link=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3Dcom.example.racing&name=Traffic+Racing+Revolution+4x4&", opened);
		Assert.Contains ("open URL http://m.vk.com/share.php?url=https://play.google.com/store/apps/details?id=com.example.traffic&title=Traffic Racing Revolution 4x4&description=The best way", opened);
		Assert.Contains ("open URL http://twitter.com/intent/tweet?text=The+best+way+to+spend+time.+Chase", opened);
	}

	[Fact]
	public void GarageFreebiesPayOnceEach () {
		PlayerPrefs.SetInt ("playerMoney", 250);
		// Starting from 250, the first round of taps pays nothing. The second round pays 100 only
		// once despite the repeated tap. After the reload, 300 400 pays nothing more while 600 400
		// and 900 400 add 100 each, giving 550.
		Type ("scene garage", "tap 1180 680", "tap 640 220", "tap 300 400");
		Assert.Equal (250, Pref ("playerMoney"));
		Type ("tap 1180 680", "tap 300 400", "tap 300 400");
		Assert.Equal (350, Pref ("playerMoney"));
		Assert.Contains ("open URL http://www.facebook.com/dialog/feed?app_id=", printed.ToString ());
		Type ("scene garage", "tap 1180 680", "tap 300 400", "tap 600 400", "tap 900 400", "frames 1");
		Assert.Equal (550, Pref ("playerMoney"));
		Assert.Equal (1, Pref ("sociaVK"));
		Assert.DoesNotContain (GUI.drawn, d => d.StartsWith ("button social"));
	}
}
