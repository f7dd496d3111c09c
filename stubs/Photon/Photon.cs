// Stand-in for the Photon networking library and its game server, run in the process with no network: the connection
// states, the lobby, the server's rooms and the ownership of views.
using System.Collections.Generic;
using UnityEngine;

namespace Photon {

	public class MonoBehaviour : UnityEngine.MonoBehaviour {
		public PhotonView photonView { get { return GetComponent<PhotonView>(); } }
	}
}

public class PhotonPlayer {
	public int ID;

	public override string ToString() {
		return "#" + ID;
	}
}

public class PhotonView : UnityEngine.MonoBehaviour {
	public int ownerId;

	/// <summary>The owner's side decides: the scene's MonoBehaviours hear OnOwnershipRequest(view, player).</summary>
	public void RequestOwnership() {
		PhotonNetwork.Broadcast("OnOwnershipRequest", (object)new object[] { this, PhotonNetwork.player });
	}

	public void TransferOwnership(int newOwnerId) {
		ownerId = newOwnerId;
	}

	public override string ToString() {
		return "view of " + name + " (owner " + ownerId + ")";
	}
}

public enum ClientState { PeerCreated, ConnectingToMasterserver, ConnectedToMaster, JoinedLobby, Joining, Joined }

/// <summary>
/// Each operation is answered by the server in a later frame, and the answer's callback goes to every MonoBehaviour of
/// the scene.
/// </summary>
public static class PhotonNetwork {
	public static int sendRate = 20;
	public static PhotonPlayer player = new PhotonPlayer { ID = 1 };
	public static ClientState connectionStateDetailed = ClientState.PeerCreated;
	static List<string> rooms = new List<string>();
	static string joining;

	public static bool ConnectUsingSettings(string gameVersion) {
		connectionStateDetailed = ClientState.ConnectingToMasterserver;
		new GameObject("PhotonMono").AddComponent<PhotonHandler>();
		return true;
	}

	public static bool JoinRandomRoom() {
		return Join(rooms.Count > 0 ? rooms[0] : null);
	}

	/// <summary>With no name, the server names the room.</summary>
	public static bool CreateRoom(string roomName) {
		roomName = roomName ?? System.Guid.NewGuid().ToString();
		rooms.Add(roomName);
		return Join(roomName);
	}

	static bool Join(string roomName) {
		joining = roomName;
		connectionStateDetailed = ClientState.Joining;
		return true;
	}

	/// <summary>The server's answer to what is pending, once a frame.</summary>
	internal static void Service() {
		switch (connectionStateDetailed) {
		case ClientState.ConnectingToMasterserver:
			connectionStateDetailed = ClientState.ConnectedToMaster;
			break;
		case ClientState.ConnectedToMaster:
			connectionStateDetailed = ClientState.JoinedLobby;
			Broadcast("OnJoinedLobby");
			break;
		case ClientState.Joining:
			connectionStateDetailed = joining == null ? ClientState.JoinedLobby : ClientState.Joined;
			Broadcast(joining == null ? "OnPhotonRandomJoinFailed" : "OnJoinedRoom");
			break;
		}
	}

	internal static void Broadcast(string message, params object[] args) {
		foreach (UnityEngine.MonoBehaviour behaviour in Application.Behaviours()) Application.Call(behaviour, message, args);
	}
}

class PhotonHandler : UnityEngine.MonoBehaviour {
	void Update() {
		PhotonNetwork.Service();
	}
}
