/*
 * Lets a tap toggle this object's selection, and lets a drag that starts on it carry it under the
 * finger while keeping the offset between the object and the touch point. Selecting recolors the
 * object and turns off camera control on StageCamera; deselecting turns both back. Ending any drag
 * clears the selection.
 */
using UnityEngine;

public class ToolMove : MonoBehaviour {
	
	private GameObject _camera;
	private Camera StageCamera;
	private bool isSelect = false;
	private Color orgColor;
	private Vector3 dragOffset;
	//材料の選択色
	private Color selColor = Color.yellow;
	private int dragIndex = -1;
	
	
	void Start(){
		//色情報保存
		orgColor= GetComponent<Renderer>().material.color;
		//Cameraを探す
		_camera = GameObject.Find("StageCamera");
		StageCamera = _camera.GetComponent<Camera>();
	}
	
	void OnEnable() {
		IT_Gesture.onMultiTapE +=new IT_Gesture.MultiTapHandler(OnTap);
		//タッチイベントの検出に使用
		IT_Gesture.onDraggingStartE += new IT_Gesture.DraggingStartHandler(OnDraggingStart);
		
		IT_Gesture.onDraggingE += new IT_Gesture.DraggingHandler(OnDragging);
		
		IT_Gesture.onDraggingEndE += new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
	}
	
	//OnEnableの逆　登録解除
	void OnDisable() {
		IT_Gesture.onMultiTapE -= new IT_Gesture.MultiTapHandler(OnTap);
		//タッチイベントの検出に使用
		IT_Gesture.onDraggingStartE -= new IT_Gesture.DraggingStartHandler(OnDraggingStart);
		
		IT_Gesture.onDraggingE -= new IT_Gesture.DraggingHandler(OnDragging);
		
		IT_Gesture.onDraggingEndE -= new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
	}
	//色を変える関数
	private void ColorChange(){
		if(isSelect){
			this.GetComponent<Renderer>().material.color = selColor;
			//カメラの操作を無効化
			StageCamera.GetComponent<PlatformSetting>().SendMessage("CameraOff");
			StageCamera.GetComponent<ActiveTouch>().enabled = false;
		}else{
			GetComponent<Renderer>().material.color = orgColor;
			//カメラの操作を有効化
			StageCamera.GetComponent<PlatformSetting>().SendMessage("CameraSetting");
			StageCamera.GetComponent<ActiveTouch>().enabled = true;
		}	
	}
	
	private void OnTap(Tap t){
		Ray ray = StageCamera.ScreenPointToRay(t.pos);
		RaycastHit hit;
		bool wasSelect = isSelect;
		//タッチして、現在の座標から矢印を飛ばし、当たったかどうか
		if(Physics.Raycast(ray,out hit)){
			if(hit.collider.gameObject == this.gameObject){
				isSelect = !isSelect;
			}else{
				// A tap on any other object, or on empty space, always clears this object's
				// selection.
				isSelect = false;
			}
		}else{
			isSelect = false;
		}
		// Only a prop whose selection changed touches the camera settings.
		if(isSelect != wasSelect){
			//色を変える
			ColorChange();
		}
	}
	//タッチイベントの開始と終了
	private void OnDraggingStart(DragInfo d){
		// タッチが飛ばしたレーザーに当たったらドラグ開始
		Ray ray = StageCamera.ScreenPointToRay(d.pos);
		RaycastHit hit;
		
		
		if(Physics.Raycast(ray,out hit,Mathf.Infinity)){
			if(hit.collider.gameObject == this.gameObject){
				//drag処理開始
				Vector3 worldPos = StageCamera.ScreenToWorldPoint(new Vector3(d.pos.x, d.pos.y, 30.0f));
				dragOffset = transform.position - worldPos;
				ObjToCursor(d);
				dragIndex = d.index;
			}
		}
	}
	private void OnDragging(DragInfo d){
		// Only the finger that started on this object moves it; other fingers' drag events are
		// ignored.
		if( dragIndex == d.index){
			ObjToCursor(d);
		}
	}
	
	private void OnDraggingEnd(DragInfo d){
		//ドラッグをやめる
		dragIndex = -1;
		// This runs when any finger's drag ends, so the selection is dropped here.
		isSelect = false;
		ColorChange();
	}
	
	private void ObjToCursor(DragInfo d){
		//指の移動座標を代入
		Vector3 newPos = StageCamera.ScreenToWorldPoint(new Vector3(d.pos.x, d.pos.y, 30.0f));
		
		//指の移動座標に赤玉を移動
		transform.position = newPos + dragOffset;
	}
}
