/*
 * A tap picks one of ten columns in the settings view and moves this marker onto it. Tapping the
 * same column again while the marker is shown hides it.
 */
using UnityEngine;

public class LightBar : MonoBehaviour
{
    public Camera SettingCamera;
    public static int now_bar;
    public static bool bar_active = false;

    private void OnEnable() {
        IT_Gesture.onMultiTapE += OnTap;
    }

    private void OnDisable() {
        IT_Gesture.onMultiTapE -= OnTap;
    }

    void OnTap(Tap t){
        Vector3 pos = this.transform.position;

        Vector3 vec = SettingCamera.ScreenToWorldPoint(t.pos);
        
        int before_bar = now_bar;
        // Column k spans 113.2-2.75(k+1) to 113.2-2.75k, and the marker goes to its centre; e.g.
        // x=110 gives k=1 and a centre of 109.075. A tap outside every column leaves the marker's
        // x unchanged and now_bar at 10.
        for(now_bar=0;now_bar<10;now_bar++){
            if(113.2f - (now_bar+1)*2.75f < vec.x && vec.x <= 113.2f - now_bar*2.75f){
                vec.x = 113.2f - now_bar*2.75f - 1.375f;
                break;
            }else if(113.2f - (now_bar+1)*2.75f >= vec.x || vec.x > 113.2f - now_bar*2.75f){
                if(now_bar >= 9){
                    vec.x = pos.x;
                }
            }
        }


        if(bar_active==true && before_bar == now_bar){
           GetComponent<Renderer>().enabled = false;
           bar_active=false;
       }else{
           GetComponent<Renderer>().enabled = true;
           bar_active=true;
       }
		vec.y = pos.y;
        vec.z = pos.z;

		transform.position = vec;
    }
}
