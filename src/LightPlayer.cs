/*
 * Plays the light graph back while AudioPlayer.starting is set, applying one column of
 * LightGraph.y to the lights every frame and moving ahead two columns every 60 frames.
 */
using UnityEngine;

public class LightPlayer : MonoBehaviour {

		public Light[] lights = new Light[LightGraph.num_light];
		public static int t = -1;
		public static int x;

		void Update(){
			if (AudioPlayer.starting) {
			
			t++;
			ChangeIntensity (x);
			if (t % 60 == 0) {
				x = x + 2;			
				}
			}
		}
			
		public void ChangeIntensity(int x){
			for (int i = 0; i < LightGraph.num_light; i++) {
				lights[i].intensity = (LightGraph.y[i,x] - 284f) * 0.8f;
			}
		}

//スタートボタン
		public void play(){
		if (x == 0) {
			x = Load_Daihon.scroll * 2 - 2;		
			}
		if (x < 0) {
			x = 0;
			}	
		}

		public void pause(){
		}

		
//リセットボタン
		public void stop(){
			t = -1;
			x = 0;
		}
}
