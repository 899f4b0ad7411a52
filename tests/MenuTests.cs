/*
 * Checks the menu scene: time formatting, the saved best sit, the delayed game load, and that god
 * and music survive scene changes without doubling.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {
	[Fact]
	public void TimeConvertFormatsSecondsMinutesAndHours() {
		Play.Fresh("menu");
		// Under a minute one decimal stays, so 12.34 gives 12.3; past a minute the seconds are
		// whole.
		Assert.Equal("12.3 secs", Play.Sun.TimeConvert(12.34f));
		Assert.Equal("2 mins 5 secs", Play.Sun.TimeConvert(125.4f));
		Assert.Equal("1 hours 2 mins 5 secs", Play.Sun.TimeConvert(3725f));
	}

	[Fact]
	public void MenuShowsTheSavedBestAndPlayLoadsTheGameOneSecondLater() {
		Play.Fresh("menu");
		PlayerPrefs.SetFloat("sitTimeHigh", 125.4f);
		// At 50 frames a second, 45 frames fall short of the one-second delay and 10 more pass it.
		string shown = Play.More("click ClickPlay", "frames 45");
		Assert.Equal("My Best Sit:\n2 mins 5 secs", GameObject.Find("Best Sit").GetComponent<Text>().text);
		Assert.Contains("[ad] banner shown at Bottom", shown);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("[scene] 1 game", Play.More("frames 10"));
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void GodAndMusicAreKeptAcrossScenesAndNotMadeTwice() {
		Play.Fresh("menu");
		god sun = Play.Sun;
		Play.More("click ClickCredits", "frames 60", "key Escape");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Same(sun, Play.Sun);
		Assert.Single(Engine.objects, o => o.name == "GOD(Clone)");
		Assert.Single(Engine.objects, o => o.name == "Music Ctrl(Clone)");
	}
}
