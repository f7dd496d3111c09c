/*
 * Loads a text file of script lines, turns each line into a vertical string of one character per
 * row, and shows ten consecutive lines in d1 to d10. Horizontal swipes in the settings area move
 * the window by one line. scroll is shared with AudioGraph and AudioPlayer so the graph and
 * playback line up with the visible lines. loadFinish is raised as soon as the download returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Load_Daihon : MonoBehaviour {

    public static bool loadFinish = false;
    public Text d1;
    public Text d2;
    public Text d3;
    public Text d4;
    public Text d5;
    public Text d6;
    public Text d7;
    public Text d8;
    public Text d9;
    public Text d10;
	public static string[] afterConvert;
	public static int scroll;

    // Use this for initialization
    public void Start () {
        StartCoroutine("load_daihon");
    }

    IEnumerator load_daihon()
    {
		WWW www;
    // On Android the file is read from inside the APK through a jar path. Other platforms read it
    // through a file URL under the data folder's StreamingAssets.
    if (Application.platform == RuntimePlatform.Android){
    string path = "jar:file://" + Application.dataPath + "!/assets/Text/mori.txt";
    www = new WWW(path);
    }else{
    string path = Application.dataPath + "/StreamingAssets/Text/mori.txt";
    www = new WWW("file:///" + path);
    }

		yield return www;
        loadFinish = true;


        string[] splitDaihon = www.text.Split('\n');
		
		afterConvert = new string[splitDaihon.Length];
		
		// A newline follows each character, so a line "abc" becomes "a\nb\nc\n".
		for(int i=0;i<splitDaihon.Length;i++){
			afterConvert[i] = string.Empty;
			for(int j=0;j<splitDaihon[i].Length;j++){
				afterConvert[i] += splitDaihon[i].Substring(j, 1);
				afterConvert[i] += "\n";
			}
		}
		
		// The file needs at least ten lines, or indexing here throws.
		d1.text = afterConvert[0];
        d2.text = afterConvert[1];
		d3.text = afterConvert[2];
        d4.text = afterConvert[3];
        d5.text = afterConvert[4];
        d6.text = afterConvert[5];
        d7.text = afterConvert[6];
        d8.text = afterConvert[7];
        d9.text = afterConvert[8];
        d10.text = afterConvert[9];
    }
    
    void OnEnable() {
		IT_Gesture.onSwipeE += OnSwipe;
	}

	void OnDisable() {
		IT_Gesture.onSwipeE -= OnSwipe;
	}

    void OnSwipe(SwipeInfo sw){
        if(Screen.width*0.45<sw.startPoint.x && sw.startPoint.x<Screen.width*0.95 && Screen.height*0.4<sw.startPoint.y){
            // scroll stays within 0 to afterConvert.Length-10, so the ten fields index inside the
            // array. A swipe whose x direction is within -1..1 does nothing.
            if(sw.direction.x>1f && scroll<afterConvert.Length-10 || sw.direction.x<-1f && scroll>0){
                if(sw.direction.x>1f){
                    scroll++;
                }else if(sw.direction.x<-1f){
                    scroll--;
                }
				d1.text = afterConvert[scroll];
				d2.text = afterConvert[scroll+1];
				d3.text = afterConvert[scroll+2];
				d4.text = afterConvert[scroll+3];
				d5.text = afterConvert[scroll+4];
				d6.text = afterConvert[scroll+5];
				d7.text = afterConvert[scroll+6];
				d8.text = afterConvert[scroll+7];
				d9.text = afterConvert[scroll+8];
				d10.text = afterConvert[scroll+9];
            }
        }
    }
}
