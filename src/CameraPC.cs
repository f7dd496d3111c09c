/*
 * Drives the camera with the mouse: holding the left button turns it by the mouse motion, and
 * holding the right button pans it in the camera's own plane. Update latches drag state, so a
 * button pressed while the other is already held is not picked up until both are released.
 */
using UnityEngine;

public class CameraPC : MonoBehaviour {

	public GameObject maincamera;

	private bool isMouseLeftDrag = false;
	private bool isMouseRightDrag = false;
	
	// Update is called once per frame
	void Update () {
		if(!(isMouseLeftDrag) && !(isMouseRightDrag)){
			if(Input.GetMouseButton(0)){
				isMouseLeftDrag = true;
			}
			if(Input.GetMouseButton(1)){
				isMouseRightDrag = true;
			}
		}else{
			if(!(Input.GetMouseButton(0))){
				isMouseLeftDrag = false;
			}
			if(!(Input.GetMouseButton(1))){
				isMouseRightDrag = false;
			}
		}
		if(isMouseLeftDrag){
			CameraTurn();
		}
		if(isMouseRightDrag){
			CameraMove();
		}
	}

	private void CameraTurn(){
		float angleX = Input.GetAxis ("Mouse Y");
		float angleY = Input.GetAxis ("Mouse X");

		transform.Rotate (angleX*-5, angleY*5, 0);
	}

	private void CameraMove(){
		Vector3 dir = maincamera.transform.TransformDirection(new Vector3(Input.GetAxis ("Mouse X"), Input.GetAxis ("Mouse Y") ,0));
		transform.position += dir*-5;
	}

	private void CameraZoom(){

	}
}
