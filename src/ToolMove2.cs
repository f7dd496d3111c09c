/*
 * A networked prop that a tap selects and a drag then moves along the floor plane. Start gives it
 * a random name, and hits are matched by name, so any object with that name counts as this one.
 * Each tap on it toggles the selection and requests Photon ownership of its view. A drag must
 * begin on it while it is selected and follows only that finger; ending any drag clears the
 * selection.
 */
using UnityEngine;

public class ToolMove2 : Photon.MonoBehaviour {

	private GameObject _camera;
	private Camera StageCamera;
	private bool isSelect = false;
	private Color orgColor;
	private Color selColor = Color.yellow;
	private int dragIndex = -1;
	
	void Start(){
		//色情報保存
		orgColor= GetComponent<Renderer>().material.color;
		//Cameraを探す
		_camera = GameObject.Find("StageCamera");
		StageCamera = _camera.GetComponent<Camera>();
		// The random name lets the name checks in OnTap and OnDraggingStart tell this object apart
		// from other copies.
		name = "obj" + Random.value.ToString();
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
		IT_Gesture.onDraggingStartE -= new IT_Gesture.DraggingStartHandler(OnDraggingStart);
		IT_Gesture.onDraggingE -= new IT_Gesture.DraggingHandler(OnDragging);
		IT_Gesture.onDraggingEndE -= new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
	}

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
		//タッチして、現在の座標から矢印を飛ばし、当たったかどうか
		if(Physics.Raycast(ray,out hit)){
			// Matching by name rather than by reference lets a hit on any object with the same
			// name toggle this one too.
			if(hit.collider.gameObject.name == this.gameObject.name){
				isSelect = !isSelect;
				ColorChange();
				// Ownership is requested on every toggle, deselecting included.
				this.photonView.RequestOwnership();
			}else{
				// A tap elsewhere deselects, and ColorChange runs only when the state really
				// changes, so unselected objects leave the camera alone.
				if(isSelect){
				isSelect = false;
				ColorChange();
				}
			}
		}else{
			if(isSelect){
			isSelect = false;
			ColorChange();
			}
		}
	}
	//タッチイベントの開始と終了
	private void OnDraggingStart(DragInfo d){//if 選択されたら
		// タッチが飛ばしたレーザーに当たったらドラグ開始
		
		if(isSelect){
			Ray ray = StageCamera.ScreenPointToRay(d.pos);
			RaycastHit hit;
			
			
			if(Physics.Raycast(ray,out hit,Mathf.Infinity)){
				if(hit.collider.gameObject.name == this.gameObject.name){
					//drag処理開始
					ObjToCursor(d);
					dragIndex = d.index;
				}
			}
		}
	}
	
	private void OnDragging(DragInfo d){
		if(isSelect && dragIndex == d.index){
			ObjToCursor(d);
		}
	}
	
	private void OnDraggingEnd(DragInfo d){
		//ドラッグをやめる
		dragIndex = -1;
		isSelect = false;
		ColorChange();
	}
	
	/// <summary>
	/// Moves by the raw screen delta with no scaling; for example (10, 5) pixels moves the object
	/// 10 along x and 5 along z.
	/// </summary>
	private void ObjToCursor(DragInfo d){
		//指の移動座標を代入
		Vector3 vec = new Vector3(d.delta.x, 0, d.delta.y);
		//指の移動座標に赤玉を移動
		transform.position += vec;
	}
	
}
