/*
 * Drives the program end to end through typed commands. Do sends the commands while capturing the
 * console output, and Stage starts the program and builds the stage first. The tests then check
 * scene objects, found by name prefix, against the values they expect. Do, Stage, Named, Get and
 * Near are internal so that RuleTests can import them with using static. The Scenes collection
 * stops these tests from running in parallel in xUnit, which matters because they share static
 * fields, the scene list and Console.Out.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, run as a user runs it: the host's scenes and typed commands. The scripts' statics carry over from
/// test to test, as from scene to scene, so each test sets what it reads.
/// </summary>
[Collection("Scenes")]
public class JobTests {

	/// <summary>Runs the commands and gives back what they printed.</summary>
	internal static string Do(params string[] commands) {
		// Console.Out belongs to the whole process, so the current writer is kept here to be put
		// back afterwards.
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			foreach (string command in commands) Program.Do(command);
		} finally {
			// This runs in finally so that a command that throws still restores the console writer
			// for the next test. In that case the exception passes the return, so anything printed
			// before it is lost.
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	/// <summary>Starts the program, creates the stage, and runs the commands on it.</summary>
	internal static string Stage(bool android, params string[] commands) {
		// Clears the statics an earlier test may have left set: the script's scroll position, the
		// bar, playback, and both graphs' started flags.
		Load_Daihon.scroll = 0;
		LightBar.bar_active = false;
		AudioPlayer.starting = false;
		AudioGraph.graphStart = LightGraph.graphStart = false;
		Program.Start(android);
		// The click builds the stage from Menu's sizes, and three frames let the scene's scripts
		// run. Only the output of the test's own commands is returned.
		Do("click 舞台作成", "frame 3");
		return Do(commands);
	}

	internal static T Get<T>(string name) {
		return Named(name).GetComponent<T>();
	}

	/// <summary>The first object whose name starts so: some scripts add a number to their object's name.</summary>
	internal static GameObject Named(string prefix) {
		// First throws InvalidOperationException when no object matches. When several match, the
		// earliest in GameObject.scene wins.
		return GameObject.scene.First(o => o.name.StartsWith(prefix, StringComparison.Ordinal));
	}

	internal static void Near(float x, float y, float z, Vector3 actual) {
		// xUnit rounds both values to two decimals before comparing, so -8.0724 and -8.072 both
		// become -8.07 and pass.
		Assert.Equal(x, actual.x, 2);
		Assert.Equal(y, actual.y, 2);
		Assert.Equal(z, actual.z, 2);
	}

	[Fact]
	public void TypedSizesCreateTheStage() {
		Program.Start(false);
		// Field 0 sets x, field 1 sets z and field 2 sets y, as the expected {60, 40, 20} for {x,
		// y, z} shows.
		Do("type 0 60", "type 1 20", "type 2 40", "click 舞台作成");
		Assert.Equal(new[] { 60f, 40f, 20f }, new[] { Menu.x, Menu.y, Menu.z });
		Assert.NotNull(GameObject.Find("Stage"));
	}

	[Fact]
	public void StageIsBuiltFromTheSizes() {
		Menu.x = 60f;
		Menu.y = 40f;
		Menu.z = 20f;
		Stage(false);
		// With x 60, y 40 and z 20 the expected values are: side walls at ±29.5, half the width
		// less 0.5; back wall at z 10, half the depth; roof at the full height of 40; light at 32.
		Near(-29.5f, 20f, 0f, Named("LeftWall").transform.position);
		Near(29.5f, 20f, 0f, Named("RightWall").transform.position);
		Near(0f, 20f, 10f, Named("BackWall").transform.position);
		Near(0f, 40f, 0f, Named("Roof").transform.position);
		Near(60f, 10f, 20f, Named("Floor").transform.localScale);
		Near(0f, 32f, 0f, Named("StageLight").transform.position);
	}

	[Fact]
	public void MouseTurnsAndPansTheCameraLeftOfTheSplitOnly() {
		// A 20-pixel drag at x 100 should turn the camera by 10 degrees, since (0.1736, 0, 0.9848)
		// is (sin 10°, 0, cos 10°).
		Stage(false, "mouse 0 100 250 20 0");
		Transform stageCamera = Named("StageCamera").transform;
		Near(0.1736f, 0f, 0.9848f, stageCamera.forward);
		Do("mouse 1 100 250 20 0");
		Near(-9.848f, 10f, -48.264f, stageCamera.position);
		// The same drag at x 600 leaves forward unchanged, so input to the right of the split has
		// no effect.
		Do("mouse 0 600 250 20 0");
		Near(0.1736f, 0f, 0.9848f, stageCamera.forward);
	}

	[Fact]
	public void AndroidOrbitsAndZoomsAndShowsThePosition() {
		string screen = Stage(true, "drag 100 250 50 0", "pinch 100", "screen");
		Vector3 position = Named("StageCamera").transform.position;
		Near(-718.242f, 0f, -1973.355f, position);
		// The screen dump must hold a label with the camera's x, formatted as float.ToString
		// formats it.
		Assert.Contains("label " + position.x, screen);
	}

	[Fact]
	public void LongTapEnlargesTheStageView() {
		Stage(false, "longtap 100 250");
		// 0.9 is twice the 0.45 width that RuleTests expects once the view is restored.
		Assert.Equal(0.9f, Get<Camera>("StageCamera").rect.width);
		Assert.False(Get<Camera>("SettingCamera").enabled);
		Assert.False(Named("Daihon").activeSelf);
	}

	[Fact]
	public void TapSelectsAPropAndDragMovesIt() {
		Stage(false, "tap 95 163");
		// A selected prop shows a yellow material, and the stage camera's script is disabled while
		// it stays selected.
		Assert.Equal(Color.yellow, Get<Renderer>("ToolMove").material.color);
		Assert.False(Get<CameraPC>("StageCamera").enabled);
		Do("drag 95 163 100 0");
		Near(-8.072f, 0f, 0f, Named("ToolMove").transform.position);
		// Tapping the prop again and then empty ground at (400, 450) turns its colour back to
		// white.
		Do("tap 95 163", "tap 400 450");
		Assert.Equal(new Color(1f, 1f, 1f), Get<Renderer>("ToolMove").material.color);
		// The props that stay unselected leave the camera off.
		Do("tap 268 163");
		Assert.False(Get<CameraPC>("StageCamera").enabled);
		Do("drag 268 163 10 5");
		// MoveTest starts at x 5 (see RuleTests), so a drag of 10 by 5 pixels ends at (15, 0, 5),
		// even though it was never selected.
		Near(15f, 0f, 5f, Named("MoveTest").transform.position);
		// A prop of the same name, as clones of one prefab have, is dragged alone.
		Named("ToolMove").name = "MoveTest";
		Do("drag 155 163 -50 0");
		Near(15f, 0f, 5f, Named("MoveTest").transform.position);
	}

	[Fact]
	public void TapOnANetworkedPropAsksForItsViewThenDragMovesIt() {
		Stage(false, "tap 182 163");
		GameObject prop = Named("obj");
		// Tapping a networked prop makes it ask for its view. An ownerId of 1 shows the request
		// was granted, and the prop turns yellow.
		Assert.Equal(1, prop.GetComponent<PhotonView>().ownerId);
		Assert.Equal(Color.yellow, prop.GetComponent<Renderer>().material.color);
		Do("drag 182 163 50 20");
		// obj starts at x -5 (see RuleTests), so a drag of 50 by 20 ends at (45, 0, 20).
		Near(45f, 0f, 20f, prop.transform.position);
	}

	[Fact]
	public void TapOnAPartSelectsTheFigureAndDragMovesItWhole() {
		string printed = Stage(false, "tap 355 207");
		// One request, heard by each OnRequest of the scene.
		Assert.Equal(GameObject.scene.Count(o => o.GetComponent<OnRequest>() != null), printed.Split("requests ownership").Length - 1);
		// The parts are taken in scene order. The first is the root, holding the PhotonView; the
		// others are the parts that turn yellow.
		GameObject[] figure = GameObject.scene.Where(o => o.name.StartsWith("hum")).ToArray();
		Assert.All(figure.Skip(1), part => Assert.Equal(Color.yellow, part.GetComponent<Renderer>().material.color));
		Assert.Equal(1, figure[0].GetComponent<PhotonView>().ownerId);
		Do("drag 355 163 50 0");
		Vector3 root = figure[0].transform.position;
		Assert.Equal(25f, root.x, 2);
		// The parts keep their offsets from the root: the first sits level with it, the second 5
		// above.
		Near(root.x, 0f, 0f, figure[1].transform.position);
		Near(root.x, 5f, 0f, figure[2].transform.position);
	}

	[Fact]
	public void SessionIsJoinedAndOwnershipGranted() {
		// Five frames let the session be joined, and the screen dump then shows a Joined label.
		string screen = Stage(false, "frame 5", "screen");
		Assert.Contains("label Joined", screen);
		// After OnClick is sent to the object named OnTapRequestOwnership, its view is owned by
		// player 1.
		Do("send OnTapRequestOwnership OnClick");
		Assert.Equal(1, Get<PhotonView>("OnTapRequestOwnership").ownerId);
	}

	[Fact]
	public void ScriptShowsTenLinesAsColumnsAndSwipeScrolls() {
		Stage(false);
		// Each converted line is one column of characters, each followed by a newline, so six
		// characters cover the first three.
		Assert.Equal("静\nか\nな\n", Load_Daihon.afterConvert[0].Substring(0, 6));
		Assert.Equal(Load_Daihon.afterConvert[0], Get<Text>("d1").text);
		// d1 to d10 show lines scroll to scroll + 9. A 100-pixel rightward swipe on the script
		// panel moves scroll on by one.
		Assert.Equal(Load_Daihon.afterConvert[9], Get<Text>("d10").text);
		Do("swipe 700 350 100 0");
		Assert.Equal(1, Load_Daihon.scroll);
		Assert.Equal(Load_Daihon.afterConvert[1], Get<Text>("d1").text);
		Assert.Equal(Load_Daihon.afterConvert[10], Get<Text>("d10").text);
	}

	[Fact]
	public void TateTurnsTextIntoColumnsRightToLeft() {
		string n = Environment.NewLine;
		// Expected rows for the lines ab and cd: the first line runs down the rightmost column and
		// the second down the next one to its left, each cell a character plus a full-width space.
		// The leftmost column and the last row stay blank.
		string columns = "　　c　a　" + n + "　　d　b　" + n + "　　　　　　" + n;
		Assert.Equal(columns, Tool.tate("ab\r\ncd\r\n"));
		// Bare newlines must give the same columns as CRLF.
		Assert.Equal(columns, Tool.tate("ab\ncd\n"));
	}

	[Fact]
	public void OnePanelAtATimeAndItsToggleClosesIt() {
		Stage(false, "send ModeControl ChangeLightMode");
		Assert.True(Named("LightSetting").activeSelf);
		Do("send ModeControl ChangeAudioMode");
		// Opening the audio panel closes the light panel, and a second ChangeAudioMode closes the
		// audio panel itself.
		Assert.False(Named("LightSetting").activeSelf);
		Assert.True(Named("AudioSetting").activeSelf);
		Do("send ModeControl ChangeAudioMode");
		Assert.False(Named("AudioSetting").activeSelf);
	}

	[Fact]
	public void VolumeCurveIsDrawnByDragAndBySwipe() {
		Stage(false, "send ModeControl ChangeAudioMode", "frame");
		// Levels run from 284 to 294 (see RuleTests), so 284 is the floor.
		AudioGraph.y[2, 10] = AudioGraph.y[2, 11] = 284;
		// With track 2 picked in Drop, a 50-pixel drag at x 700 raises points 10 and 11 together,
		// from 284 to 291.
		Do("pick Drop 2", "drag 700 100 0 50");
		Assert.Equal(new[] { 291, 291 }, new[] { AudioGraph.y[2, 10], AudioGraph.y[2, 11] });
		// The line renderer draws point 10 at y 291, the level itself.
		Near(99.55f, 291f, 200f, Get<LineRenderer>("AudioGraph").positions[10]);
		// After the tap at x 675, a swipe moves only point 11: up 50 pixels to the ceiling of 294,
		// then down 50 to the floor of 284.
		Do("tap 675 300", "swipe 675 100 0 50");
		Assert.Equal(294, AudioGraph.y[2, 11]);
		Do("swipe 675 100 0 -50");
		Assert.Equal(284, AudioGraph.y[2, 11]);
		// A drag at x 673 instead of 700 lands on point 12.
		Do("tap 675 300", "drag 673 100 0 50");
		Assert.Equal(291, AudioGraph.y[2, 12]);
	}

	[Fact]
	public void TracksPlayAgainstTheirCurvesUntilTheRunEnds() {
		// Before the stage starts, track 0's first two points are set to 289 and every other
		// track's to 284.
		for (int track = 0; track < AudioGraph.num_audio; track++) AudioGraph.y[track, 0] = AudioGraph.y[track, 1] = track == 0 ? 289 : 284;
		Stage(false, "send AudioPlayer play");
		AudioSource[] tracks = Named("AudioPlayer").GetComponent<AudioPlayer>().audioSource;
		Assert.True(tracks[0].isPlaying);
		// Volume fits (level − 284) / 10: 289 gives 0.5, and track 1, at 284, is not played.
		Assert.Equal(0.5f, tracks[0].volume, 3);
		Assert.False(tracks[1].isPlaying);
		// The now marker starts at local x -28 and reaches 0 when the run ends, after which
		// starting is false.
		Assert.Equal(-28f, Named("now").transform.localPosition.x);
		Do("send AudioPlayer pause");
		Assert.False(tracks[0].isPlaying);
		Do("send AudioPlayer play", "frame 300");
		Assert.False(AudioPlayer.starting);
		Assert.Equal(0f, Named("now").transform.localPosition.x);
	}

	[Fact]
	public void SoundCueFlags() {
		// Set to 5 so that the check after reset shows it returning to 1.
		SoundControl.i = 5;
		Stage(false, "send SoundControl cutIn", "send SoundControl cutOut", "send SoundControl m_play");
		Assert.True(SoundControl.get_ci() && SoundControl.get_co() && SoundControl.get_playing());
		Do("send SoundControl reset", "send SoundControl m_stop");
		Assert.False(SoundControl.get_ci() || SoundControl.get_co() || SoundControl.get_playing());
		Assert.Equal(1, SoundControl.i);
	}

	[Fact]
	public void LightColourAndTheSpotLight() {
		Stage(false, "send LightColor ChangeRed");
		foreach (string light in new[] { "Tri", "Center", "LeftBack", "RightBack", "LeftFront", "RightFront" }) {
			// ChangeRed colours all six stage lights red.
			Assert.Equal(new Color(1f, 0f, 0f), Get<Light>(light).color);
		}
		// After the switch to the spot, BlueLight colours only the spot light; the point light
		// stays white and off.
		Do("send LightControl ChangeToSpot", "send LightControl BlueLight");
		Assert.True(Get<Light>("SpotLight").enabled);
		Assert.False(Get<Light>("PointLight").enabled);
		Assert.Equal(new Color(0f, 0f, 1f), Get<Light>("SpotLight").color);
		Assert.Equal(new Color(1f, 1f, 1f), Get<Light>("PointLight").color);
		Do("send LightControl LightOff");
		Assert.False(Get<Light>("SpotLight").enabled);
	}

	[Fact]
	public void LightLevelIsDrawnAndTheLightsFollow() {
		Stage(false, "send ModeControl ChangeLightMode", "frame");
		LightGraph.y[1, 10] = LightGraph.y[1, 11] = 290;
		Do("pick Drop_l 1", "drag 700 100 0 50");
		// Level maps to intensity as (level − 284) × 0.8, so 291 gives 5.6 and 294 gives 8. The
		// centre light follows track 1.
		Assert.Equal(291, LightGraph.y[1, 11]);
		Assert.Equal(5.6f, Get<Light>("Center").intensity, 3);
		Do("tap 675 300", "swipe 675 100 0 50");
		Assert.Equal(294, LightGraph.y[1, 11]);
		Assert.Equal(8f, Get<Light>("Center").intensity, 3);
		Do("tap 675 300", "drag 673 100 0 50");
		Assert.Equal(291, LightGraph.y[1, 12]);
	}

	[Fact]
	public void LightLevelsPlayWithTheSoundAndStopResets() {
		// Track 0 of the light graph starts at 289, which gives the Tri light an intensity of 4.
		LightGraph.y[0, 0] = 289;
		LightPlayer.x = 0;
		Stage(false, "send AudioPlayer play");
		Assert.Equal(4f, Get<Light>("Tri").intensity, 3);
		// By this point x has moved on from the 0 set above to 2.
		Assert.Equal(2, LightPlayer.x);
		Do("send AudioPlayer stop", "send LightPlayer stop");
		// Stopping both players puts t back to -1 and x back to 0.
		Assert.Equal(new[] { -1, 0 }, new[] { LightPlayer.t, LightPlayer.x });
	}
}
