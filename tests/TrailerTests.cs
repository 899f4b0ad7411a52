/*
 * Runs the trailer scene to test the screenshot recorder, the Q key's eye swap and sprite fades.
 * Setting maxFrames to 100 keeps the recorder from quitting during the other tests.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TrailerTests {
	static Material[] Body() {
		return GameObject.Find("Body").GetComponent<Renderer>().sharedMaterials;
	}

	static float Alpha(string sprite) {
		return GameObject.Find(sprite).GetComponent<SpriteRenderer>().color.a;
	}

	[Fact]
	public void TheRecorderWritesExactlyMaxFramesShotsThenQuits() {
		// Old shots are removed first, so only this run's files are listed.
		if(Directory.Exists("Screenshots"))
			Directory.Delete("Screenshots", true);
		string shown = Play.Fresh("trailer", "frames 10");
		Assert.Equal(new[] { "shot_0.png", "shot_1.png", "shot_2.png" }, Directory.GetFiles("Screenshots").Select(Path.GetFileName).OrderBy(f => f));
		Assert.Equal(1, shown.Split('\n').Count(l => l == "[quit]"));
		// Recording runs at one frame a second.
		Assert.Equal(1, Application.targetFrameRate);
	}

	[Fact]
	public void QFlipsTheHeroEyeMaterial() {
		Play.Fresh("trailer", "set Screen Recorder ScreenRecorder maxFrames 100");
		Assert.Equal("eyeClosedUV", Body()[2].name);
		int copies = Renderer.copies;
		Play.More("key Q", "frames 1");
		Assert.Equal("eyeUV", Body()[2].name);
		Play.More("key Q", "frames 1");
		Assert.Equal("eyeClosedUV", Body()[2].name);
		// Swapping the eye back and forth makes no material copies.
		Assert.Equal(copies, Renderer.copies);
	}

	[Fact]
	public void Switchy3StopsTheFadeInOfSprite4AndFadesItOut() {
		Play.Fresh("trailer", "set Screen Recorder ScreenRecorder maxFrames 100", "set New Sprite (4) alphTime switchy true", "frames 10");
		float faded = Alpha("New Sprite (4)");
		Assert.True(faded > 0.15f);
		Play.More("set New Sprite (4) alphTime switchy3 true", "frames 5");
		// Five frames of fading out lower alpha by 0.1, checked to three decimals.
		Assert.Equal(faded - 0.1f, Alpha("New Sprite (4)"), 3);
	}
}
