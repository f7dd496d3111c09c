/*
 * Gives the stage camera's orbit script control only while presses start in the left part of the
 * screen. Start reads the platform once and picks whether the Android or the PC script is toggled.
 */
using UnityEngine;

public class ActiveTouch : MonoBehaviour {

	public GameObject StageCamera;
	private bool isSmartphone;
	private bool isPC;
	// Use this for initialization
	void Start () {
		if(Application.platform == RuntimePlatform.Android){
			isSmartphone = true;
		}else{
			isPC = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
        if(Input.GetMouseButtonDown(0)){
            if(isSmartphone){
                // A press at or right of 0.45 of the screen width disables the orbit script, and
                // any press left of it enables it again; e.g. on a 1000-pixel screen, x=500
                // disables it.
                if(Input.GetTouch(0).position.x >= Screen.width*0.45){
                    StageCamera.GetComponent<CameraAndroid>().enabled = false;
                }else{
                    StageCamera.GetComponent<CameraAndroid>().enabled = true;                    
                }
            }

            if(isPC){
                if(Input.mousePosition.x >= Screen.width*0.45){
                    StageCamera.GetComponent<CameraPC>().enabled = false;
                }else{
                    StageCamera.GetComponent<CameraPC>().enabled = true;                    
                }
            }
            
        }
	}
}
