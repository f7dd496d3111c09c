using UnityEngine;

public class HumanMoveParent : Photon.MonoBehaviour {

	// Use this for initialization
	void Start () {
		string _nameP = "hum"; 
		float _name =  Random.value;
		// The random suffix tells figures apart, and the children copy the name for hit tests.
		name = _nameP + _name.ToString();
		foreach (Transform child in transform) {
			child.name = name;
		}
	}
	
	public void Request(){
		this.photonView.RequestOwnership();
	}
}
