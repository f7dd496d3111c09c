/*
 * Draws and edits per-track volume curves that line up with the script lines. y holds two heights
 * per script line for each of num_audio tracks, and x holds the fixed horizontal positions of the
 * 22 drawn points. Once the script has loaded, Update sizes and fills both arrays a single time,
 * then each frame plots 11 columns from the current scroll for the track chosen in the Drop
 * dropdown. Dragging in the lower settings area sets the nearest column's height. A swipe while
 * AudioBar reports an active bar sets that bar's second point, and AudioPlayer reads y during
 * playback.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioGraph : MonoBehaviour
{
    public Camera SettingCamera;
    private LineRenderer lineRenderer;
    public static int num_audio = 7;
    public static bool graphStart = false;
    /// <summary>
    /// Height 284 means silent and 294 means full volume, and AudioPlayer turns (y-284)/10 into a
    /// volume from 0 to 1.
    /// </summary>
    public static int[,] y = new int[num_audio,999];
    public static float[,] x = new float[num_audio,22];

    private void OnEnable() {
        IT_Gesture.onDraggingE += OnDragging;
        IT_Gesture.onSwipeE += OnSwipe;
    }

    private void OnDisable() {
        IT_Gesture.onDraggingE -= OnDragging;
        IT_Gesture.onSwipeE -= OnSwipe;
    }


    // Use this for initialization
    void Start () {
        lineRenderer = GetComponent<LineRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
		if(Load_Daihon.loadFinish){
			if(!(graphStart)){
				// 22 vertices give 11 columns, each a pair of points 0.1 apart in x, so a change
				// in height between the pair shows as a near-vertical step.
				lineRenderer.SetVertexCount(22);
				// Two points a script line, and 999 columns at the least.
				y = new int[num_audio, Mathf.Max(999, Load_Daihon.afterConvert.Length*2 + 2)];

				//y 初期化
				for(int i=0;i<Load_Daihon.afterConvert.Length*2+2;i++){
					for(int j=0;j<num_audio;j++){
						y[j,i] = 284;
					}
				}

				//x 初期化
				for(int i=0;i<22;i+=2){
					// Column k sits at 113.2 - 2.75k. For example, i=4 is column 2, whose points
					// are at 107.8 and 107.7.
					x[0,i] = 113.2f - (i/2) * 2.75f + 0.1f;
					x[0,i+1] = 113.2f - (i/2) * 2.75f;
				}

				// Every other track gets the same positions as track 0, so all rows of x are
				// equal.
				for(int i=0;i<22;i+=2){
					for(int j=1;j<num_audio;j++){
						x[j,i] = 113.2f - (i/2) * 2.75f + 0.1f;
						x[j,i+1] = 113.2f - (i/2) * 2.75f;
					}
				}


				graphStart = true;
			}
				//グラフの座標を反映
				for(int i=0;i<22;i+=2){
					// The y index is offset by scroll*2, so scrolling the script by one line
					// shifts the graph by one column; e.g. scroll=3 draws y entries 6 through 27.
					lineRenderer.SetPosition(i, new Vector3(x[Drop.value,i], y[Drop.value,Load_Daihon.scroll*2+i], 200));
					lineRenderer.SetPosition(i+1, new Vector3(x[Drop.value,i+1], y[Drop.value,Load_Daihon.scroll*2+i+1], 200));
				}
			
		}
	}


    void OnDragging(DragInfo d){
    	// Edits are taken only when no bar is selected, the drag lies between 45% and 95% of the
    	// width, and it is below 40% of the height.
    	if(!(AudioBar.bar_active) && Screen.width*0.45<d.pos.x && Screen.width*0.95>d.pos.x && Screen.height*0.4>d.pos.y){
	        Vector3 vec = SettingCamera.ScreenToWorldPoint(d.pos);
		    vec.z = 200;

		    // The nearest column wins. pn stays 9999 if nothing matches.
		    float gap = 9999;
		    int pn = 9999;
		    // The loop measures each column's base x and steps by two, so pn is even and names the
		    // first point of the pair.
		    for(int i=0;i<22;i+=2){
				if(Mathf.Abs(vec.x - (113.2f - (i/2) * 2.75f)) < gap){
					gap = Mathf.Abs(vec.x - (113.2f - (i/2) * 2.75f));
					pn=i;
				}
			}

			// Equal points move together. Otherwise only the higher of the two follows the finger,
			// so a column holding a step keeps its lower end.
			if(y[Drop.value,Load_Daihon.scroll*2+pn]==y[Drop.value,Load_Daihon.scroll*2+pn+1]){
				// Heights are clamped to 284..294 and truncated to int; e.g. a drag at 288.7
				// stores 288, and one at 300 stores 294.
				if(284f < vec.y && vec.y < 294f){
					y[Drop.value,Load_Daihon.scroll*2+pn] = (int)vec.y;
					y[Drop.value,Load_Daihon.scroll*2+pn+1] = (int)vec.y;
				}else if(vec.y <= 284f){
					y[Drop.value,Load_Daihon.scroll*2+pn] = 284;
					y[Drop.value,Load_Daihon.scroll*2+pn+1] = 284;
				}else if(294f <= vec.y){
					y[Drop.value,Load_Daihon.scroll*2+pn] = 294;
					y[Drop.value,Load_Daihon.scroll*2+pn+1] = 294;
				}
			}else if(y[Drop.value,Load_Daihon.scroll*2+pn] < y[Drop.value,Load_Daihon.scroll*2+pn+1]){
				if(284f < vec.y && vec.y < 294f){
					y[Drop.value,Load_Daihon.scroll*2+pn+1] = (int)vec.y;
				}else if(vec.y <= 284f){
					y[Drop.value,Load_Daihon.scroll*2+pn+1] = 284;
				}else if(294f <= vec.y){
					y[Drop.value,Load_Daihon.scroll*2+pn+1] = 294;
				}
			}else{
				if(284f < vec.y && vec.y < 294f){
					y[Drop.value,Load_Daihon.scroll*2+pn] = (int)vec.y;
				}else if(vec.y <= 284f){
					y[Drop.value,Load_Daihon.scroll*2+pn] = 284;
				}else if(294f <= vec.y){
					y[Drop.value,Load_Daihon.scroll*2+pn] = 294;
				}
			}



		    lineRenderer.SetPosition(pn, new Vector3(x[Drop.value,pn], y[Drop.value,Load_Daihon.scroll*2+pn], 200));
		    lineRenderer.SetPosition(pn+1, new Vector3(x[Drop.value,pn+1], y[Drop.value,Load_Daihon.scroll*2+pn+1], 200));
	    }
    }

    void OnSwipe(SwipeInfo sw){
    	if(AudioBar.bar_active){
	    	if(0<sw.direction.y){
	    		// An upward swipe sets the selected bar's second point to 294 and a downward one
	    		// sets it to 284, leaving its first point as it is. A swipe with no vertical part
	    		// changes nothing.
	    		y[Drop.value,Load_Daihon.scroll*2+AudioBar.now_bar*2+1] = 294;
	    	}else if(sw.direction.y<0){
	    		y[Drop.value,Load_Daihon.scroll*2+AudioBar.now_bar*2+1] = 284;
	    	}
    	}
    }
}
