using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	[Fact]
	public void TimeConvertFormatsSecondsMinutesAndHours() {
		Play.Fresh("menu");
		Assert.Equal("12.3 secs", Play.Sun.TimeConvert(12.34f));
		Assert.Equal("2 mins 5 secs", Play.Sun.TimeConvert(125.4f));
		Assert.Equal("1 hours 2 mins 5 secs", Play.Sun.TimeConvert(3725f));
	}
}
