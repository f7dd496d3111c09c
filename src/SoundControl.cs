/*
 * Holds playback and cut flags in static fields, so other code can poll them through the get_
 * methods and clear the cut flags with reset. The private handlers only set flags, except m_pause
 * and m_stop, which also pause or stop the attached AudioSource. m_stop also returns i to 1.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {

	public AudioClip audioClip;
	private AudioSource audioSource;
	public static bool playing;
	public static int i = 1;
	public static bool ci, co;

	// Use this for initialization
	void Start () {
		audioSource = this.gameObject.GetComponent<AudioSource> ();
		audioSource.clip = audioClip;

	}

	void cutIn(){
		ci = true;
	}

	void cutOut(){
		co = true;
	}

	public static bool get_ci(){
		return ci;
	}

	public static bool get_co(){
		return co;
	}

	public static void reset(){
		ci = false;
		co = false;
	}

	void m_play() {
		playing = true;
	}

	void m_pause() {
		playing = false;
		audioSource.Pause ();
	}

	void m_stop() {
		playing = false;
		audioSource.Stop ();
		i = 1;
	}

	public static bool get_playing() {
		return playing;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
