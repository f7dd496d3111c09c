/*
 * Keeps a table of light levels for each light, draws the current window of it as a step graph
 * with a line renderer, and applies the levels to the scene lights. Once the script has loaded,
 * Update sizes and fills the tables one time. After that it redraws 22 points every frame for the
 * light picked by Drop_l.value, starting at the scroll offset. Dragging in the lower right part of
 * the screen edits a level, and swiping edits the level at LightBar.now_bar. Both push that
 * column's levels into all the lights.
 */
using UnityEngine;

public class LightGraph : MonoBehaviour {

	public Camera SettingCamera;
	public Light[] lights = new Light[num_light];

	private LineRenderer lineRenderer;
	public static int num_light = 4;
	public static bool graphStart = false;
	/// <summary>
	/// Levels stay in 284..294. Sized to the script when the graph starts.
	/// </summary>
	public static int[,] y = new int[num_light,999];
	/// <summary>
	/// Holds the horizontal position of each of the 22 graph points, in pairs that form 11 steps,
	/// 2.75 apart.
	/// </summary>
	public static float[,] x = new float[num_light,22];

	void OnEnable(){

		//タッチイベントの検出に使用
		IT_Gesture.onDraggingE += new IT_Gesture.DraggingHandler(OnDragging);

		IT_Gesture.onSwipeE += new IT_Gesture.SwipeHandler(OnSwipe);

	}

	void OnDisable(){

		IT_Gesture.onDraggingE -= new IT_Gesture.DraggingHandler(OnDragging);

		IT_Gesture.onSwipeE -= new IT_Gesture.SwipeHandler(OnSwipe);
	}
	
	void Start () {

		lineRenderer = GetComponent<LineRenderer>();
		
	}
	
	void Update () {
		if(Load_Daihon.loadFinish){//代本ファイルの読み込みが完了したら

			if(!graphStart){//配列の初期化は一度だけ
				lineRenderer.SetVertexCount(22);
				// Two points a script line, and 999 columns at the least.
				y = new int[num_light, Mathf.Max(999, Load_Daihon.afterConvert.Length*2 + 2)];
				for (int j = 0; j < (Load_Daihon.afterConvert.Length*2 + 2); j++) {
					for (int i = 0; i < num_light; i++) {
						// Every light starts at level 290, which ChangeIntensity turns into an
						// intensity of 4.8.
						y [i,j] = 290;
					}
				}for (int j = 0; j < (Load_Daihon.afterConvert.Length*2+2); j++) {
					// Light 3 starts at the bottom level 284, which gives an intensity of 0.
					y [3,j]=284;
				}

				//横配列
				for (int i=0; i<22; i += 2) {
					// Step k = i/2 places its two points at 113.2 - 2.75k + 0.1 and 113.2 - 2.75k;
					// for example i = 4 gives 107.8 and 107.7.
					x[0,i] = 113.2f - ((i / 2) * 2.75f) + 0.1f;
					x[0,i + 1] = 113.2f - (i / 2) * 2.75f;
				}

				for(int i=0; i<22; i+=2){
					for(int j = 1; j<num_light; j++){
						x[j,i + 0] = 113.2f - ((i / 2) * 2.75f) + 0.1f;
						x[j,i + 1] =  113.2f - (i / 2) * 2.75f;
					}
				}

				graphStart = true;//配列の初期化が完了
			}

			//グラフ描画
			for (int i = 0; i < 22; i += 2) {
				// The window starts at column scroll*2, so each scroll step shifts the graph by
				// one step, which is two columns.
				lineRenderer.SetPosition (i, new Vector3 (x[Drop_l.value, i + 0], y[Drop_l.value, Load_Daihon.scroll * 2 + i + 0], 200.0f));
				lineRenderer.SetPosition (i + 1, new Vector3 (x[Drop_l.value, i + 1], y[Drop_l.value, Load_Daihon.scroll * 2 + i + 1], 200.0f));
			}
		}
	}
	//描画イベント呼び出し関数
	void OnDragging(DragInfo d) {
		// Only drags between 45% and 95% of the screen width and below 40% of its height edit the
		// graph, and only while the bar is hidden.
		if(Screen.width*0.45<d.pos.x && Screen.width*0.95>d.pos.x && Screen.height*0.4>d.pos.y && !LightBar.bar_active){	//バーが非表示だったら
			Vector3 dragPosition = SettingCamera.ScreenToWorldPoint (d.pos);//SettingCameraのスクリーン座標をVector3型へ変換
			dragPosition.z = 200.0f;
			if (294f <= dragPosition.y)dragPosition.y = 294f;
			if (dragPosition.y <= 284f)dragPosition.y = 284f;//上下限を超えたら調整
			//クリックされた最寄のｘ配列を探す
			float MIN_X = 9999;
			int MIN_X_Number = 9999;
			// Picks the step whose second point is nearest the finger; MIN_X_Number is always
			// even, so it indexes the step's first point.
			for (int i = 0; i < 22; i += 2) {
				if (Mathf.Abs (dragPosition.x - (113.2f - (i / 2) * 2.75f)) < MIN_X) {
					MIN_X = Mathf.Abs (dragPosition.x - (113.2f - (i / 2) * 2.75f));//比較
					MIN_X_Number = i;//座標
				}
			}

			// When both points of the step are equal the whole step moves; otherwise only the
			// higher of the two takes the new level.
			if (y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number] == y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number + 1]) {//表示している格子の左右がどちらも同じ時
				y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number] 
				= y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number + 1] 
					= (int)dragPosition.y;

			} else if (y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number] < y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number + 1]) {
				y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number + 1] = (int)dragPosition.y;
			
			} else {
				y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number] = (int)dragPosition.y;
			}

			lineRenderer.SetPosition (MIN_X_Number, new Vector3 (x [Drop_l.value, MIN_X_Number], y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number], 200.0f));
			lineRenderer.SetPosition (MIN_X_Number + 1, new Vector3 (x [Drop_l.value, MIN_X_Number + 1], y [Drop_l.value, Load_Daihon.scroll * 2 + MIN_X_Number + 1], 200.0f));
			// Every light is updated from the step's first column.
			ChangeIntensity (Load_Daihon.scroll * 2 + MIN_X_Number);

		}
	}

	//スワイプ関数
	void OnSwipe(SwipeInfo sw){
		if (LightBar.bar_active) {
			if (0f < sw.direction.y) {//スワイプ方向が上だったら
			
				// An upward swipe sets the second point of the bar's step to 294 and a downward
				// swipe sets it to 284; with no vertical direction nothing changes, but the column
				// is still reapplied.
				y [Drop_l.value, Load_Daihon.scroll * 2 + LightBar.now_bar * 2 + 1] = 294;
			
			} else if (sw.direction.y < 0f) {//スワイプ方向が下だったら
			
				y [Drop_l.value, Load_Daihon.scroll * 2 + LightBar.now_bar * 2 + 1] = 284;
			}
			ChangeIntensity (Load_Daihon.scroll * 2 + LightBar.now_bar * 2 + 1);
		}
	}

	//グラフの値の大きさを光の調光に反映。
	public void ChangeIntensity(int x){
		for (int i = 0; i < num_light; i++) {
			// Level 284 gives intensity 0 and 294 gives 8; for example 290 gives (290 - 284) * 0.8
			// = 4.8.
			lights[i].intensity = (y[i,x] - 284f) * 0.8f;
		}
	}
}
