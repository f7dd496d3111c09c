/*
 * A single-finger long tap toggles a full view of the stage. From the normal view, a tap left of
 * 45% of the width widens the stage camera to 90% and hides the settings camera, script panel and
 * ActiveTouch. In the full view, any such long tap restores the 45% layout.
 */
using UnityEngine;

public class MaximizeStage : MonoBehaviour {

	public bool isMaxim;
	public Camera StageCamera;
	public Camera SettingCamera;
	public GameObject Daihon;

	void OnEnable() {
		IT_Gesture.onLongTapE += OnLongTap;
	}

	void OnDisable() {
		IT_Gesture.onLongTapE -= OnLongTap;
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnLongTap(Tap tap){
		if(tap.count == 1){
			if(isMaxim){
					StageCamera.rect = new Rect(0.0f, 0.0f, 0.45f, 1.0f);
					SettingCamera.enabled = true;
					StageCamera.GetComponent<ActiveTouch>().enabled = true;
					Daihon.SetActive(true);
					isMaxim = false;
			}
			else if(tap.pos.x < Screen.width*0.45){
					StageCamera.rect = new Rect(0.0f, 0.0f, 0.9f, 1.0f);
					SettingCamera.enabled = false;
					StageCamera.GetComponent<ActiveTouch>().enabled = false;
					Daihon.SetActive(false);
					isMaxim = true;
			}
		}
	}
}
