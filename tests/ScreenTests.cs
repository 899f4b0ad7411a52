/*
 * Walks through the settings, credits, tutorial, more-games and ad flows using Play's commands. It
 * checks slider effects, saved values, scene numbers and the printed sound, link, ad and Play
 * Games lines. Play.Run reboots to show what PlayerPrefs kept.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests {
	static string Text(string name) {
		return GameObject.Find(name).GetComponent<Text>().text;
	}

	static int Count(string text, string line) {
		// Counts literal occurrences, so a line reported twice is caught.
		return Regex.Matches(text, Regex.Escape(line)).Count;
	}

	[Fact]
	public void SettingsChangeGodAtOnceShow0To255AndAreSavedForTheNextStart() {
		Play.Fresh("settings");
		Play.More("click AdjustMusic 0.4", "click AdjustrSN 0.5", "click AdjustgSN 0", "click AdjustbSN 1", "frames 1");
		Assert.Equal(0.4f, GameObject.Find("Music Ctrl(Clone)").GetComponent<AudioSource>().volume);
		Assert.Equal(new Color(0.5f, 0, 1, 1), ((Material)Resources.Load("Hero Tunic", typeof(Material))).color);
		// Channels show as 0 to 255, so 0.5 is 127.5, which rounds to 128.
		Assert.Equal(new[] { "R: 128", "G: 0", "B: 255" }, new[] { Text("R Label"), Text("G Label"), Text("B Label") });
		Assert.Contains("[sound] menuMSC volume 0.4", Play.More("click GoToMenu", "frames 2"));
		Play.Run("menu", "click ClickSettings", "frames 60");
		// After a reboot the sliders come back as saved, in the order Engine.All lists them: music
		// 0.4, then 1, then red, green and blue.
		Assert.Equal(new[] { 0.4f, 1, 0.5f, 0, 1 }, Engine.All<Slider>().Select(s => s.value));
	}

	[Fact]
	public void TheSfxTestSoundPlaysOnlyWhenAPressChangedTheVolume() {
		Play.Fresh("settings");
		Assert.DoesNotContain("cookieSFX", Play.More("press 100 100", "release"));
		// A press and release alone stay silent; only a volume change between them plays the test
		// sound, at the new volume.
		Assert.Contains("[sound] cookieSFX volume 0.5", Play.More("press 100 100", "click AdjustSFX 0.5", "release"));
	}

	[Fact]
	public void TheCustomNinjaNeedsAllThreeChannelsOffGreyAndIsReportedOnce() {
		Play.Fresh("menu", "click ClickSettings", "frames 60");
		Assert.DoesNotContain("CUSTOM_NINJA", Play.More("click AdjustrSN 0.5", "click AdjustgSN 0.5", "frames 5"));
		// The count covers both blue moves, so the achievement may come at either move, but only
		// once.
		Assert.Equal(1, Count(Play.More("click AdjustbSN 0.5", "frames 5", "click AdjustbSN 0.7", "frames 5"), "ACHIEVEMENT_CUSTOM_NINJA_ID"));
	}

	[Fact]
	public void FpsToggleTurnsTheFrameRateTextOnAndOff() {
		Play.Fresh("settings", "click FPSToggle", "frames 100");
		Assert.Equal(new[] { "50 fps" }, GUI.labels);
		Play.More("click FPSToggle", "frames 1");
		Assert.Empty(GUI.labels);
	}

	[Fact]
	public void CreditsRiseOneUnitAFrameToTheMenuWithTheirMusic() {
		string shown = Play.Fresh("menu", "click ClickCredits", "frames 51", "frames 100");
		Assert.Contains("[sound] creditsMSC", shown);
		Assert.Equal(-700, GameObject.Find("CredText").GetComponent<Text>().rectTransform.anchoredPosition.y);
		// Through 2051 frames the credits scene, 4, is still loaded; the next frame returns to the
		// menu.
		Play.More("frames 1900");
		Assert.Equal(4, Application.loadedLevel);
		Play.More("frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheTutorialWalksSixSlidesThenReportsOnceAndGoesToTheMenu() {
		// With masterSFX at 0.3, the first voice line is printed at volume 0.6.
		string shown = Play.Fresh("menu", "click ClickTut", "frames 1", "set GOD(Clone) god masterSFX 0.3", "frames 1");
		Assert.Contains("[sound] tutVO1 volume 0.6", shown);
		shown = Play.More("click ClickNext", "frames 1");
		Assert.Contains("[sound] tutVO2", shown);
		Assert.Equal("tut2", GameObject.Find("Tutorial").GetComponent<Image>().material.name);
		// Four more Next clicks reach the sixth slide while the tutorial scene, 3, stays loaded;
		// one more Next finishes it.
		Play.More("click ClickNext", "click ClickNext", "click ClickNext", "click ClickNext", "frames 1");
		Assert.Equal("tut6", GameObject.Find("Tutorial").GetComponent<Image>().material.name);
		Assert.Equal(3, Application.loadedLevel);
		Play.More("click ClickNext", "frames 1");
		Assert.True(Play.Sun.didTut);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TheStoreLinkReportsTheSocialAchievementTheFirstTimeOnly() {
		string shown = Play.Fresh("menu", "click ClickMore", "frames 1", "click GoPizza", "click GoPizza", "click ZenraVan", "click GoBack", "frames 1");
		// Two clicks on the same store link open it twice but report the social achievement only
		// once.
		Assert.Equal(1, Count(shown, "ACHIEVEMENT_SOCIAL_ID"));
		Assert.Equal(2, Count(shown, "[url] https://play.google.com/store/apps/details?id=com.zenravan.pizzajump"));
		Assert.Contains("[url] http://zenravan.example/games", shown);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SignedOutTheBoardsStartSignInInsteadAndSignedInShowWhatWasReported() {
		string shown = Play.Fresh("menu", "click ClickMore", "frames 1", "click GoPizza", "click GoBack", "frames 1", "click ShowAchievements");
		Assert.Contains("[play games] achievements:\n[play games]   ACHIEVEMENT_SOCIAL_ID 100", shown);
		// After Reset, asking for leaderboards prints a sign-in and no listing.
		GooglePlayGames.PlayGamesPlatform.Reset();
		shown = Play.More("click ShowLeaderboard");
		Assert.Contains("[play games] signed in", shown);
		Assert.DoesNotContain("[play games] leaderboards", shown);
	}

	[Fact]
	public void TheMenuRemovesTheBannerThatPlayShowed() {
		Play.Fresh("menu", "click ClickPlay", "frames 60");
		Assert.True(Play.Sun.BannerShowing);
		// Backspace, then one frame, removes the banner that starting play showed.
		Assert.Contains("[ad] banner removed", Play.More("key Backspace", "frames 1"));
		Assert.False(Play.Sun.BannerShowing);
	}

	[Fact]
	public void TheInterstitialShowsOnceAtGameOverOnlyWhenTheCountReaches0() {
		string shown = Play.Fresh("menu", "click ClickPlay", "frames 60", "place Player 0 0 -8", "frames 3");
		// The first game over counts intersCount down to 2 without showing an ad.
		Assert.Equal(2, PlayerPrefs.GetInt("intersCount"));
		Assert.DoesNotContain("[ad] interstitial shown", shown);
		PlayerPrefs.SetInt("intersCount", 1);
		// From 1, the next game over reaches 0 and shows one ad, even over 30 frames.
		shown = Play.More("click TryAgain", "frames 3", "place Player 0 0 -8", "frames 30");
		Assert.Equal(1, Count(shown, "[ad] interstitial shown"));
		Assert.Equal(0, PlayerPrefs.GetInt("intersCount"));
		Play.More("click TryAgain", "frames 3", "place Player 0 0 -8", "frames 3");
		// Once the count has reached 0, the following game over starts it again at 3.
		Assert.Equal(3, PlayerPrefs.GetInt("intersCount"));
	}
}
