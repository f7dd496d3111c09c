/*
 * Start enables exactly one of the stage's camera scripts: the touch orbit on Android and the
 * mouse one elsewhere. CameraOff disables both, and calling CameraSetting again restores the
 * platform's choice.
 */
using UnityEngine;

public class PlatformSetting : MonoBehaviour {

	public GameObject Stage;
	
	// Use this for initialization
	void Start () {
		CameraSetting();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void CameraSetting(){
		if(Application.platform == RuntimePlatform.Android){
			Stage.GetComponent<CameraPC>().enabled = false;
			Stage.GetComponent<CameraAndroid>().enabled = true;
		}else{
			Stage.GetComponent<CameraPC>().enabled = true;
			Stage.GetComponent<CameraAndroid>().enabled = false;
		}
	}

	public void CameraOff(){
		Stage.GetComponent<CameraPC>().enabled = false;
		Stage.GetComponent<CameraAndroid>().enabled = false;	
	}
}
