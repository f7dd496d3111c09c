/*
 * Orbits the stage camera around the origin. One-finger drags change the horizontal or vertical
 * angle, and pinches add to the radius. After each change, GetPosition places the camera and it is
 * turned to face the origin. Update clears isPinch each frame, so a drag is skipped only after a
 * pinch event that came since the last Update.
 */
using UnityEngine;

public class CameraAndroid : MonoBehaviour {

	public GameObject maincamera;
	private bool isPinch;
	private bool isDFDrag;

	private float rad;		//原点からのカメラの距離
	private float ang_x;	//カメラの左右の角度（度）
	private float ang_y;	//カメラの前後の角度（度）

	// Use this for initialization
	void Start () {
		rad = 2000;
		ang_x = -90;
		ang_y = -90;

		isPinch = false;
		isDFDrag = false;
	}
	
	// Update is called once per frame
	void Update () {
		isPinch = false;
	}

	void OnEnable() {
			IT_Gesture.onDraggingE += OnDrag;
			IT_Gesture.onPinchE += OnPinch;
	}

	void OnDisable() {
		IT_Gesture.onDraggingE -= OnDrag;
		IT_Gesture.onPinchE -= OnPinch;
	}

	//スワイプ
	void OnDrag(DragInfo d){
		if(!(isPinch) && !(isDFDrag) && d.fingerCount == 1 ){
			// The larger axis of the drag wins, so a diagonal drag turns only one angle, by 0.4
			// degrees per unit of drag.
			if(Mathf.Abs(d.delta.x) >= Mathf.Abs(d.delta.y)){
				ang_x -= d.delta.x * 0.4f;
			}else if(Mathf.Abs(d.delta.x) < Mathf.Abs(d.delta.y)){
				// Vertical turning stops once ang_y reaches -20 going one way or -160 going the
				// other, by zeroing the drag's vertical part.
				if(ang_y >= -20f && d.delta.y<0){
					d.delta.y=0;
				}
				if(ang_y <= -160f && d.delta.y>0){
					d.delta.y = 0;
				}
				ang_y -= d.delta.y * 0.4f;
			}
			maincamera.transform.position = GetPosition(rad, ang_y, ang_x);
			maincamera.transform.LookAt(new Vector3(0, 0, 0));	
		}
	}

	//ピンチ
	void OnPinch(PinchInfo pinch){
		isPinch = true;
		rad += pinch.magnitude;
		
		maincamera.transform.position = GetPosition(rad, ang_y, ang_x);
		maincamera.transform.LookAt(new Vector3(0, 0, 0));
	}


	/// <summary>
	/// Example: radius 2000 with both angles at -90, as set in Start, gives (0, 0, -2000).
	/// </summary>
	public Vector3 GetPosition(float radius, float angleTate, float angleYoko){
		float xRad = radius * Mathf.Cos(angleYoko * Mathf.Deg2Rad);
		float yRad = radius * Mathf.Cos(angleTate * Mathf.Deg2Rad);
		float zRad = radius * Mathf.Sin(angleYoko * Mathf.Deg2Rad);

		return new Vector3(xRad, yRad, zRad);
	}

	void OnGUI() {
		string text = "";
		text += maincamera.transform.position.x.ToString();
		text += "\n";
		text += maincamera.transform.position.y.ToString();
		text += "\n";
		text += maincamera.transform.position.z.ToString();
		GUI.color = new Color(255, 255, 255);
		GUI.Label(new Rect(0, 0, 200, 200), text);
	}
}
