/*
 * Checks the edge cases that the jobs in JobTests depend on: size text that does not parse, scroll
 * limits, the 284 to 294 level range, graph start-up for a long script, the light bar, the light
 * switch, the long tap, and drags that hit nothing. It reuses Stage, Do, Named, Get and Near
 * through using static. It shares the Scenes collection with JobTests, so these tests never run in
 * parallel with those.
 */
using UnityEngine;
using Xunit;
using static JobTests;

/// <summary>The branches that the jobs rest on.</summary>
[Collection("Scenes")]
public class RuleTests {

	[Fact]
	public void TextThatDoesNotParseKeepsTheLastSize() {
		Menu.z = 30f;
		Program.Start(false);
		// deep does not parse as a number, so z, which field 1 sets, keeps 30.
		Do("type 1 deep");
		Assert.Equal(30f, Menu.z);
	}

	[Fact]
	public void ScrollStopsAtBothEndsAndOnlyOnTheScriptPanel() {
		// A leftward swipe at scroll 0 and a swipe at y 100, off the script panel, both leave
		// scroll at 0.
		Stage(false, "swipe 700 350 -100 0", "swipe 700 100 100 0");
		Assert.Equal(0, Load_Daihon.scroll);
		// Length − 10 is the last scroll at which d1 to d10 all show a line, and a further swipe
		// keeps it there.
		int last = Load_Daihon.afterConvert.Length - 10;
		Load_Daihon.scroll = last;
		Do("swipe 700 350 100 0");
		Assert.Equal(last, Load_Daihon.scroll);
	}

	[Fact]
	public void GraphLevelsAreHeldTo284To294() {
		Stage(false, "send ModeControl ChangeAudioMode", "frame");
		AudioGraph.y[0, 10] = AudioGraph.y[0, 11] = 289;
		// From 289, a 49-pixel drag is capped at 294, and a later -95 pixel drag is capped at 284.
		Do("pick Drop 0", "drag 700 150 0 49");
		Assert.Equal(294, AudioGraph.y[0, 10]);
		Do("drag 700 100 0 -95");
		Assert.Equal(284, AudioGraph.y[0, 10]);
		Do("send ModeControl ChangeLightMode", "frame");
		LightGraph.y[0, 10] = LightGraph.y[0, 11] = 289;
		Do("pick Drop_l 0", "drag 700 150 0 49");
		Assert.Equal(294, LightGraph.y[0, 10]);
		Do("drag 700 100 0 -95");
		Assert.Equal(284, LightGraph.y[0, 10]);
	}

	[Fact]
	public void GraphsStartForAScriptOfMoreThan498Lines() {
		Stage(false);
		// Five hundred lines, set after the stage exists, are read when each panel opens. Index
		// 1001 is then filled, at 290 for light and 284 for audio.
		Load_Daihon.afterConvert = new string[500];
		Do("send ModeControl ChangeLightMode", "send ModeControl ChangeAudioMode");
		Assert.Equal(290, LightGraph.y[0, 1001]);
		Assert.Equal(284, AudioGraph.y[0, 1001]);
	}

	[Fact]
	public void BarMovesToATappedColumnStaysForATapOutsideAndHidesOnTheSameColumn() {
		Stage(false, "send ModeControl ChangeLightMode", "tap 675 300");
		// A tap at x 675 puts the bar at world x 98.075, and a tap at (20, 480) leaves it there.
		Assert.Equal(98.075f, Named("LightBar").transform.position.x, 3);
		Do("tap 20 480");
		Assert.Equal(98.075f, Named("LightBar").transform.position.x, 3);
		// The two taps on the same column end with the bar hidden and its renderer off.
		Do("tap 675 300", "tap 675 300");
		Assert.False(LightBar.bar_active);
		Assert.False(Get<Renderer>("LightBar").enabled);
	}

	[Fact]
	public void LightSwitchedOffStaysOffAcrossATypeChange() {
		// Switching to the spot while the lights are off keeps both off; LightOn then turns on the
		// spot, the chosen type.
		Stage(false, "send LightControl LightOff", "send LightControl ChangeToSpot");
		Assert.False(Get<Light>("PointLight").enabled || Get<Light>("SpotLight").enabled);
		Do("send LightControl LightOn");
		Assert.True(Get<Light>("SpotLight").enabled);
	}

	[Fact]
	public void SecondLongTapRestoresTheViewAndOneOnTheRightDoesNothing() {
		// A second long tap on the left restores the 0.45 width, the setting camera and the
		// script. A long tap at x 700 changes nothing.
		Stage(false, "longtap 100 250", "longtap 700 250");
		Assert.Equal(0.45f, Get<Camera>("StageCamera").rect.width);
		Assert.True(Get<Camera>("SettingCamera").enabled);
		Assert.True(Named("Daihon").activeSelf);
		Do("longtap 700 250");
		Assert.Equal(0.45f, Get<Camera>("StageCamera").rect.width);
	}

	[Fact]
	public void DragThatStartsOnNoPropOrOnAnUnselectedNetworkedPropMovesNothing() {
		// Neither drag moves anything, so the props stay at their starting x of -15, 5 and -5.
		Stage(false, "drag 400 450 50 0", "drag 182 163 50 0");
		Near(-15f, 0f, 0f, Named("ToolMove").transform.position);
		Near(5f, 0f, 0f, Named("MoveTest").transform.position);
		Near(-5f, 0f, 0f, Named("obj").transform.position);
	}
}
