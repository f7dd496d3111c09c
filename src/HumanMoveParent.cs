/*
 * Gives the figure and each of its direct children one shared random name, and requests network
 * ownership when asked.
 */
using UnityEngine;

public class HumanMoveParent : Photon.MonoBehaviour {

	// Use this for initialization
	void Start () {
		name = "hum" + Random.value.ToString();
		foreach (Transform child in transform) {
			child.name = name;
		}
	}
	
	public void Request(){
		this.photonView.RequestOwnership();
	}
}
