/*
 * Plays the graphed tracks against a moving position bar. While starting is set, each frame
 * advances t and moves the bar one unit left. For each track, it plays the track when either point
 * of the current column is above 284 and pauses it otherwise. Every 60 frames x steps to the next
 * column pair, and play, pause and stop set starting, x and t.
 */
using UnityEngine;

public class AudioPlayer : MonoBehaviour {
	
	public AudioClip[] audioClip = new AudioClip[AudioGraph.num_audio];
	public AudioSource[] audioSource = new AudioSource[AudioGraph.num_audio];
	public GameObject now;
	private Vector3 stPos;
	public static bool starting = false;
	private bool[] playingAudio = new bool[AudioGraph.num_audio];
	private int t = -1;
	private int x = 0;

	// Use this for initialization
	void Start () {
		for(int i=0; i<AudioGraph.num_audio; i++){
			audioSource[i].clip = audioClip[i];
			playingAudio[i] = false;   
		}

		stPos = now.transform.localPosition;

		
    }
    
    // Update is called once per frame
    void Update () {
    	if(starting){
    		t++;

	        for(int i=0; i<AudioGraph.num_audio; i++){
                if(AudioGraph.y[i,x]-284!=0 || AudioGraph.y[i,x+1]-284!=0){
                	// The volume that stays is the one from the column's second point, since it is
                	// assigned last; e.g. 289 gives (289-284)/10 = 0.5.
                	audioSource[i].volume = (float)(AudioGraph.y[i,x]-284)/10;
		        	audioSource[i].volume = (float)(AudioGraph.y[i,x+1]-284)/10;
		        	playAudio(i);
		        	Debug.Log(i+" = "+(float)(AudioGraph.y[i,x]-284)/10);
	            }else{
	            	audioSource[i].Pause();
	            	playingAudio[i] = false;
	            }
            }

	        //現在位置バーを移動させる
	        now.transform.localPosition = new Vector3(stPos.x-t-28, stPos.y, stPos.z);

	        // When stPos.x - t falls to -300, playback stops and LightPlayer's counters are reset
	        // with it.
	        if(stPos.x-t <= (float)-300){
	        	stop();
	        	LightPlayer.t = -1;
	        	LightPlayer.x = 0;
	        	now.transform.localPosition = stPos;
	        }

	        if(t%60 == 0){
	        	x+=2;
	        }
    	}


    }

    void play() {
    	// Starting from zero begins one line before the scrolled view, so scroll 4 gives x = 6,
    	// while scroll 0 gives -2, which is clamped to 0.
    	if(x==0){
	    	x = Load_Daihon.scroll*2-2;
		}
		if(x<0){
	    	x = 0;
		}
		starting = true;
    }

    void pause() {
    	starting = false;

    	for(int i=0; i<AudioGraph.num_audio; i++){
	    	audioSource[i].Pause();
	    	playingAudio[i] = false;
	   	}
	    
    }

    void stop() {
    	t= -1;
    	x=0;
    	starting = false;

    	for(int i=0; i<AudioGraph.num_audio; i++){
       		audioSource[i].Stop();
	    	playingAudio[i] = false;
	   	}
        now.transform.localPosition = stPos;
    }

    void playAudio(int i){
    	// playingAudio keeps Play from restarting a track that is already sounding on every frame.
    	if(!(playingAudio[i])){   
	        audioSource[i].Play();
		    playingAudio[i] = true;
		}
    }

}
