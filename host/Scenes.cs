// Stands in for the engine's scene files, which are not in the repository: builds the objects of the Menu and Stage
// scenes with their components, and sets the fields that the scenes set.
using UnityEngine;
using UnityEngine.UI;

static class Scenes {

	public static void MenuScene() {
		Make("Menu").AddComponent<Menu>();
	}

	public static void StageScene() {
		GameObject stageCamera = Make("StageCamera", null, 0f, 10f, -50f);
		Camera stageView = stageCamera.AddComponent<Camera>();
		stageView.rect = new Rect(0f, 0f, 0.45f, 1f);
		// The graph's columns, x 113.2 down to 85.7, fill 45%..95% of the width at 50 pixels a column, levels 284..294
		// the lower 40% of the height, and the script panel lies above them.
		Camera settingView = Make("SettingCamera", null, 100.825f, 297.25f, 0f).AddComponent<Camera>();
		settingView.rect = new Rect(0.45f, 0f, 0.55f, 1f);
		settingView.orthographic = true;
		settingView.orthographicSize = 13.75f;

		stageCamera.AddComponent<PlatformSetting>().Stage = stageCamera;
		stageCamera.AddComponent<ActiveTouch>().StageCamera = stageCamera;
		stageCamera.AddComponent<CameraPC>().maincamera = stageCamera;
		stageCamera.AddComponent<CameraAndroid>().maincamera = stageCamera;
		MaximizeStage maximize = stageCamera.AddComponent<MaximizeStage>();
		maximize.StageCamera = stageView;
		maximize.SettingCamera = settingView;
		maximize.Daihon = Make("Daihon", null, 0f, 305f, 200f);
		Load_Daihon script = maximize.Daihon.AddComponent<Load_Daihon>();
		for (int i = 1; i <= 10; i++) {
			Set(script, "d" + i, Make("d" + i, maximize.Daihon, 113.2f - 2.75f * i + 1.375f, 0f, 0f).AddComponent<Text>());
		}

		MakeStage stage = Make("Stage").AddComponent<MakeStage>();
		foreach (string part in new[] { "Floor", "LeftWall", "RightWall", "BackWall", "Roof", "StageLight" }) {
			Set(stage, part, Make(part, stage.gameObject));
		}
		stage.StageLight.AddComponent<Light>();

		LightColor lightColor = Make("LightColor").AddComponent<LightColor>();
		string[] lightNames = { "Tri", "Center", "LeftBack", "RightBack", "LeftFront", "RightFront" };
		Light[] lights = new Light[lightNames.Length];
		for (int i = 0; i < lights.Length; i++) {
			lights[i] = Make(lightNames[i]).AddComponent<Light>();
			Set(lightColor, lightNames[i], lights[i]);
		}
		Light[] graphLights = { lights[0], lights[1], lights[2], lights[3] };
		LightControl lightControl = Make("LightControl").AddComponent<LightControl>();
		(lightControl.PointLight = Make("PointLight")).AddComponent<Light>();
		(lightControl.SpotLight = Make("SpotLight")).AddComponent<Light>();

		ModeControl mode = Make("ModeControl").AddComponent<ModeControl>();
		mode.LightSetting = Panel<LightGraph, LightBar, Drop_l>("LightSetting", mode.gameObject, settingView, 4);
		GameObject.Find("LightGraph").GetComponent<LightGraph>().lights = graphLights;
		mode.AudioSetting = Panel<AudioGraph, AudioBar, Drop>("AudioSetting", mode.gameObject, settingView, 7);
		mode.ToolSetting = Make("ToolSetting", mode.gameObject);
		mode.LightSetting2 = Make("LightSetting2", mode.gameObject);

		AudioPlayer player = Make("AudioPlayer").AddComponent<AudioPlayer>();
		for (int i = 0; i < player.audioSource.Length; i++) {
			player.audioSource[i] = Make("track" + i, player.gameObject).AddComponent<AudioSource>();
			player.audioClip[i] = new AudioClip();
		}
		player.now = Make("now", player.gameObject);
		Make("LightPlayer").AddComponent<LightPlayer>().lights = graphLights;
		GameObject sound = Make("SoundControl");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundControl>().audioClip = new AudioClip();
		Make("PhotonManager").AddComponent<PhotonManager>();

		Prop("MoveTest", null, 5f, 0f).AddComponent<MoveTest>();
		Prop("ToolMove", null, -15f, 0f).AddComponent<ToolMove>();
		GameObject networked = Prop("ToolMove2", null, -5f, 0f);
		networked.AddComponent<PhotonView>();
		networked.AddComponent<OnRequest>();
		networked.AddComponent<ToolMove2>();
		GameObject figure = Make("hum", null, 15f, 0f, 0f);
		figure.AddComponent<PhotonView>();
		figure.AddComponent<OnRequest>();
		figure.AddComponent<HumanMoveParent>();
		Prop("body", figure, 0f, 0f).AddComponent<HumanMoveChildren>();
		Prop("head", figure, 0f, 5f).AddComponent<HumanMoveChildren>();
		Make("OnTapRequestOwnership").AddComponent<OnTapRequestOwnership>();
	}

	/// <summary>
	/// A settings panel: the graph's LineRenderer, the column marker (hidden until a column is tapped), and the
	/// dropdown that picks what the graph is for.
	/// </summary>
	static GameObject Panel<TGraph, TBar, TDrop>(string name, GameObject mode, Camera settingView, int options)
			where TGraph : MonoBehaviour, new() where TBar : LightBar, new() where TDrop : MonoBehaviour, new() {
		GameObject panel = Make(name, mode);
		GameObject graph = Make(typeof(TGraph).Name, panel);
		graph.AddComponent<LineRenderer>();
		Set(graph.AddComponent<TGraph>(), "SettingCamera", settingView);
		GameObject bar = Make(typeof(TBar).Name, panel, 111.825f, 289f, 200f);
		bar.AddComponent<Renderer>().enabled = false;
		bar.AddComponent<TBar>().SettingCamera = settingView;
		GameObject drop = Make(typeof(TDrop).Name, panel);
		Dropdown dropdown = drop.AddComponent<Dropdown>();
		for (int i = 0; i < options; i++) dropdown.options.Add(new Dropdown.OptionData(name + " " + i));
		drop.AddComponent<TDrop>();
		return panel;
	}

	/// <summary>A box of size 4 that a tap can hit, at (x, y, 0) from its parent.</summary>
	static GameObject Prop(string name, GameObject parent, float x, float y) {
		GameObject prop = Make(name, parent, x, y, 0f);
		prop.transform.localScale = new Vector3(4f, 4f, 4f);
		prop.AddComponent<Renderer>();
		prop.AddComponent<Collider>();
		return prop;
	}

	static GameObject Make(string name, GameObject parent = null, float x = 0f, float y = 0f, float z = 0f) {
		GameObject made = new GameObject(name);
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.localPosition = new Vector3(x, y, z);
		return made;
	}

	/// <summary>Sets a script's field by name, as a scene file does.</summary>
	static void Set(object script, string field, object value) {
		script.GetType().GetField(field).SetValue(script, value);
	}
}
