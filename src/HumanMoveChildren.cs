/*
 * Lets a tap select or deselect a figure made of several parts, and lets a drag slide the whole
 * figure across the floor plane. A tap on any part sets the selection and highlight on every
 * direct child of the root, and asks the root's HumanMoveParent for network ownership. While the
 * figure is selected, camera control on StageCamera is turned off. A drag must start on a selected
 * part, is tied to the finger index that began it, and moves the root object. Ending any drag
 * clears the selection and gives camera control back.
 */
using UnityEngine;

public class HumanMoveChildren : Photon.MonoBehaviour {

	private GameObject _camera;
	private Camera StageCamera;
	private bool isSelect = false;
	private Color orgColor;
	private Color selColor = Color.yellow;
	/// <summary>
	/// -1 means no drag is being followed; otherwise it holds the finger index whose drag began on
	/// this part.
	/// </summary>
	private int dragIndex = -1;
	GameObject _parent;
	
	void Start(){
		//色情報保存
		orgColor= GetComponent<Renderer>().material.color;
		//Cameraを探す
		_camera = GameObject.Find("StageCamera");
		StageCamera = _camera.GetComponent<Camera>();
		// The root is the object that moves and whose direct children are selected together.
		_parent =  transform.root.gameObject;
	}
	
	void OnEnable() {
		IT_Gesture.onMultiTapE +=new IT_Gesture.MultiTapHandler(OnTap);
		//タッチイベントの検出に使用
		IT_Gesture.onDraggingStartE += new IT_Gesture.DraggingStartHandler(OnDraggingStart);
		
		IT_Gesture.onDraggingE += new IT_Gesture.DraggingHandler(OnDragging);
		
		IT_Gesture.onDraggingEndE += new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
	}
	
	//OnEnebleの逆　登録解除
	void OnDisable() {
		IT_Gesture.onMultiTapE -= new IT_Gesture.MultiTapHandler(OnTap);
		//タッチイベントの検出に使用
		IT_Gesture.onDraggingStartE -= new IT_Gesture.DraggingStartHandler(OnDraggingStart);
		
		IT_Gesture.onDraggingE -= new IT_Gesture.DraggingHandler(OnDragging);
		
		IT_Gesture.onDraggingEndE -= new IT_Gesture.DraggingEndHandler(OnDraggingEnd);
	}

	/// <summary>
	/// Color and camera control switch together so the highlight and the camera lock stay in step;
	/// it is called after each change to isSelect.
	/// </summary>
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
			// Parts share one name, so every part hears the hit; the part that was hit sets them all.
			if(hit.collider.gameObject == this.gameObject){
				// The new value is worked out once from this part's state and copied to every
				// sibling, so the parts cannot toggle in opposite directions.
				bool select = !isSelect;
				foreach(Transform child in _parent.transform){
					child.GetComponent<HumanMoveChildren>().isSelect = select;
					child.GetComponent<HumanMoveChildren>().ColorChange();
				}
				// Ownership of the root's view is requested on every toggle, deselecting included.
				_parent.GetComponent<HumanMoveParent>().Request();
			}else if(hit.collider.gameObject.name != this.gameObject.name){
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
				if(hit.collider.gameObject == this.gameObject){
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
	
	/// <summary>
	/// This runs when any finger's drag ends, not only the tracked one, so the selection is always
	/// dropped here.
	/// </summary>
	private void OnDraggingEnd(DragInfo d){
		//ドラッグをやめる
		dragIndex = -1;
		isSelect = false;
		ColorChange();
	}
	
	/// <summary>
	/// Finger movement on screen maps to x and z in the world, scaled down by 5; for example a
	/// delta of (10, 5) pixels moves the root by (2, 0, 1).
	/// </summary>
	private void ObjToCursor(DragInfo d){
		//指の移動座標を代入
		Vector3 vec = new Vector3(d.delta.x, 0, d.delta.y);
		//指の移動座標に赤玉を移動
		_parent.transform.position += vec/5;
	}

}
