/*
 * Drives whole rounds through Play's text commands and checks the god object, saved PlayerPrefs
 * and printed lines. Play.Fresh resets PlayerPrefs and the random seed, Play.More continues the
 * same world, and Play.Run reboots keeping PlayerPrefs. Screen points follow the stub camera: 100
 * pixels a unit around 650, 400.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests {
	/// <summary>
	/// Returns all the lines printed during one press, drag and release, so callers can search
	/// them.
	/// </summary>
	static string Swipe(int x1, int y1, int x2, int y2) {
		return Play.More("press " + x1 + " " + y1, "drag " + x2 + " " + y2, "release");
	}

	static GameObject First(string name) {
		return Engine.objects.First(o => o.name == name);
	}

	// The screen point over a world point, for the camera at x 0, y 0.
	static string Over(GameObject go) {
		// An object at x 1, y -0.5 gives "750 350".
		return Mathf.RoundToInt(650 + go.transform.position.x * 100) + " " + Mathf.RoundToInt(400 + go.transform.position.y * 100);
	}

	static int Count(string text, string line) {
		return Regex.Matches(text, Regex.Escape(line)).Count;
	}

	[Fact]
	public void ARoundSitsShowsTheTimeThenGameOverSavesAndReportsTheBest() {
		Play.Fresh("menu", "click ClickPlay", "frames 60");
		Swipe(650, 600, 650, 400);
		Play.More("frames 597");
		Assert.Equal("11.9 secs", GameObject.Find("Sit Score").GetComponent<Text>().text);
		// Placing the player there ends the round within three frames, and the lines printed in
		// those frames are kept.
		string shown = Play.More("place Player 0 0 -8", "frames 3");
		Assert.True(GameObject.Find("Game Over").GetComponent<Text>().enabled);
		Assert.True(GameObject.Find("Try Again"));
		Assert.Equal(11.96f, PlayerPrefs.GetFloat("sitTimeHigh"), 2);
		// The last digit is left free, so the score need only begin 1196, matching the saved
		// 11.96.
		Assert.Matches(@"\[play games\] score 1196\d to LEADERBOARD_LONGEST_SIT_ID", shown);
		Play.More("click TryAgain", "frames 3");
		Assert.Equal(0, Play.Sun.sitTime);
		Assert.False(Play.Sun.gameOver);
	}

	[Fact]
	public void OnlyAMostlyVerticalSwipeOf150PixelsSitsOrStands() {
		Play.Fresh("game");
		// Traced: y falling by 149 does not sit; falling by 150 with 100 sideways does, with 101
		// sideways it does not; standing needs y to rise by 150.
		Swipe(650, 600, 650, 451);
		Assert.False(Play.Sun.sitting);
		Swipe(650, 600, 751, 450);
		Assert.False(Play.Sun.sitting);
		Swipe(650, 600, 750, 450);
		Assert.True(Play.Sun.sitting);
		Swipe(650, 450, 650, 599);
		Assert.True(Play.Sun.sitting);
		Swipe(650, 450, 650, 600);
		Assert.False(Play.Sun.sitting);
	}

	[Fact]
	public void ASidewaysDragStartsAShowdownAndAQuickReleaseOnAnEnemyKillsIt() {
		Play.Fresh("game", "frames 200");
		GameObject ene = First("Baddy(Clone)");
		Play.More("press 650 700", "drag " + Over(ene));
		Assert.True(Play.Sun.showdown);
		Assert.Equal(new Color32(150, 0, 0, 1), (Color)GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor);
		string shown = Play.More("release");
		Assert.False(Play.Sun.showdown);
		Assert.Equal(1, Play.Sun.kills);
		Assert.True(ene.GetComponent<eneContoller>().dead);
		Assert.Contains("[sound] death", shown);
		Play.More("frames 1");
		Assert.Equal("1", GameObject.Find("killText").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void AShowdownReleasedLeftOfAnOffCentreHeroThrowsLeft() {
		// At x 1 the hero's screen x is 750, so releasing at 740 is left of it.
		Play.Fresh("game", "place Player 1 0.5 -8", "press 800 700", "drag 740 700");
		Assert.True(Play.Sun.showdown);
		Play.More("release");
		Assert.Equal(-1, Play.Sun.killAni);
	}

	[Fact]
	public void TheHeroAndEnemiesMakeNoNewMaterialsEachFrame() {
		Play.Fresh("game", "frames 200", "set Terrain gameController timer 1000", "set Terrain gameController cookieTimer 1000", "frames 2");
		// Renderer.copies grows each time a renderer hands out a fresh material copy, so an
		// unchanged count over idle, showdown and sitting frames means no new copies were made.
		int copies = Renderer.copies;
		Play.More("frames 5", "set GOD(Clone) god showdown true", "frames 5", "set GOD(Clone) god showdown false");
		Swipe(650, 600, 650, 400);
		Play.More("frames 5");
		Assert.True(Play.Sun.sitting);
		Assert.Equal(copies, Renderer.copies);
	}

	[Fact]
	public void HoldingTooLongOnAnEnemyEndsTheEngagementWithoutAKill() {
		Play.Fresh("game", "frames 200");
		GameObject ene = First("Baddy(Clone)");
		// Three frames on the enemy engage it; seven more, then moving off and releasing, end it
		// without a kill.
		Play.More("press 650 700", "drag " + Over(ene), "frames 3");
		Assert.True(ene.GetComponent<eneContoller>().engaged);
		Play.More("frames 7", "drag 650 700", "release");
		Assert.False(ene.GetComponent<eneContoller>().engaged);
		Assert.Equal(0, Play.Sun.kills);
	}

	[Fact]
	public void ASlashedCookieSlowsTheGameForFiveSecondsAndGoesWhenTheSpeedIsBack() {
		Play.Fresh("game");
		// Waits ten frames at a time until a cookie exists; the seed fixed by Fresh keeps the wait
		// the same on every run.
		while(!GameObject.Find("Cookie(Clone)"))
			Play.More("frames 10");
		GameObject cookie = GameObject.Find("Cookie(Clone)");
		string shown = Play.More("press 650 750", "drag " + Over(cookie), "release");
		Assert.Equal(0.5f, Play.Sun.cookieSpeed);
		Assert.Equal(1, Play.Sun.cookiesTotal);
		Assert.Contains("[sound] cookieSFX", shown);
		Assert.Contains("[sound] cookieMSC", shown);
		Assert.Equal(Color.white.r, GameObject.Find("Main Camera").GetComponent<Camera>().backgroundColor.r);
		// Five seconds at 50 frames a second is 250 frames, between the 240 and 260 checked.
		Play.More("frames 240");
		Assert.True(cookie);
		Play.More("frames 20");
		Assert.Equal(1, Play.Sun.cookieSpeed);
		Assert.False(cookie);
	}

	[Fact]
	public void GameOverAddsAndReportsTheKillTotalOnce() {
		Play.Fresh("menu", "click ClickPlay", "frames 260");
		Play.More("press 650 700", "drag " + Over(First("Baddy(Clone)")), "release");
		// Twenty frames give any repeated report time to show; the count must still be one.
		string shown = Play.More("place Player 0 0 -8", "frames 20");
		Assert.Equal(1, PlayerPrefs.GetInt("killsHigh"));
		Assert.Equal(1, Count(shown, "score 1 to LEADERBOARD_TOTAL_DISPATCHED_ID"));
	}

	[Fact]
	public void EachSitAchievementIsReportedOnce() {
		Play.Fresh("menu", "click ClickPlay", "frames 60");
		Swipe(650, 600, 650, 400);
		// Jumping sitTime to 181 while sitting reaches all five listed achievements in the same
		// frames.
		string shown = Play.More("set GOD(Clone) god sitTime 181", "frames 50");
		foreach(string id in new[] { "SOUR_SITTER", "STARTER_SITTER", "ROOKIE_SITTER", "PRETTY_DARN_LONG", "WHOA" })
			Assert.Equal(1, Count(shown, "ACHIEVEMENT_" + id + "_ID"));
	}

	[Fact]
	public void ElevenQuickSitsAndStandsUnlockTheEasterEggOnce() {
		Play.Fresh("menu", "click ClickPlay", "frames 60");
		string shown = "";
		// Six rounds of sitting and standing make twelve swipes, one more than eleven.
		for(int i = 0; i < 6; i++)
			shown += Swipe(650, 600, 650, 400) + Swipe(650, 400, 650, 600);
		Assert.Equal(1, PlayerPrefs.GetInt("easterEgg"));
		Assert.Equal(1, Count(shown, "ACHIEVEMENT_EASTER_EGG_ID"));
		// Rebooting keeps PlayerPrefs, so the unlocked egg must still show, with the moon at
		// 179.99 degrees.
		Play.Run("menu", "click ClickPlay", "frames 60");
		Assert.Equal(179.99f, GameObject.Find("moon").transform.eulerAngles.z, 2);
	}
}
