/*
 * Answers Photon ownership requests: it logs the requesting player and the view, and hands the
 * view to that player when TransferOwnershipOnRequest is set.
 */
using UnityEngine;

public class OnRequest : MonoBehaviour {

	public bool TransferOwnershipOnRequest = true;

    public void OnOwnershipRequest(object[] viewAndPlayer)
    {
        // The message carries the view first and the requesting player second.
        PhotonView view = viewAndPlayer[0] as PhotonView;
        PhotonPlayer requestingPlayer = viewAndPlayer[1] as PhotonPlayer;

        Debug.Log("OnOwnershipRequest(): Player " + requestingPlayer + " requests ownership of: " + view + ".");

        if (this.TransferOwnershipOnRequest)
        {
            view.TransferOwnership(requestingPlayer.ID);
        }
    }
}
