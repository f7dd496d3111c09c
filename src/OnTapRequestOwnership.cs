/*
 * Asks Photon for ownership of this object's view when clicked.
 */
using UnityEngine;

[RequireComponent(typeof(PhotonView))]
public class OnTapRequestOwnership : Photon.MonoBehaviour {
	public void OnClick () 
    {
        this.photonView.RequestOwnership();
    }
}
