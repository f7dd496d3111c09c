/*
 * Lets a tap toggle this object's selection, and lets a drag that starts on it move it across the
 * floor plane by the finger's screen movement. Selecting recolors the object and turns off camera
 * control on StageCamera; deselecting turns both back. A drag does not need a prior selection, and
 * ending any drag clears the selection.
 */
using UnityEngine;

public class MoveTest : MonoBehaviour {

	private GameObject _camera;
	private Camera StageCamera;
	private bool isSelect = false;
	private Color orgColor;
	private Vector3 dragOffset;
	//材料の選択色
	private Color selColor = Color.yellow;
	/// <summary>
	/// -1 means no drag is being followed; otherwise it holds the index of the finger whose drag
	/// began on this object.
	/// </summary>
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


			// The drag starts only if the ray's first hit is this object.
			if(Physics.Raycast(ray,out hit,Mathf.Infinity)){
				if(hit.collider.gameObject == this.gameObject){
					//drag処理開始
						ObjToCursor(d);
						dragIndex = d.index;
				}
			}
		}
		private void OnDragging(DragInfo d){
			if( dragIndex == d.index){
				ObjToCursor(d);
		}
		}
	
		/// <summary>
		/// This runs when any finger's drag ends, and ColorChange runs even if the object was not
		/// selected, which turns camera control back on.
		/// </summary>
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
