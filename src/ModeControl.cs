/*
 * Keeps at most one of four settings panels active. Each Change method closes all the panels and
 * then opens its own panel if it was closed, so a second call closes it again.
 */
using UnityEngine;

public class ModeControl : MonoBehaviour {

	public GameObject LightSetting;
	public GameObject AudioSetting;
	public GameObject ToolSetting;
	public GameObject LightSetting2;

	// Use this for initialization
	void Start () {
		OffMode();
	}
	
	void ChangeLightMode(){
		if (LightSetting.activeSelf == true) {
			OffMode();
		} else {
			OffMode();
			LightSetting.SetActive (true);
		}
		}

	void ChangeAudioMode(){
		if(AudioSetting.activeSelf == true){
			OffMode();
		}else{
			OffMode();
			AudioSetting.SetActive(true);
		}
	}

	void ChangeToolMode(){
		if(ToolSetting.activeSelf == true){
			OffMode();
		}else{
			OffMode();
			ToolSetting.SetActive(true);
		}
	}

	void ChangeLightMode2(){
		if(LightSetting2.activeSelf == true){
			OffMode();
		}else{
			OffMode();
			LightSetting2.SetActive(true);
		}
	}	

	/// <summary>
	/// Start calls this as well, so the scene begins with no panel open.
	/// </summary>
	void OffMode(){
		LightSetting.SetActive(false);
		AudioSetting.SetActive(false);
		ToolSetting.SetActive(false);
		LightSetting2.SetActive(false);
}
	void ChangeDaihon(){

	}
}
