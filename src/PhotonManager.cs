/*
 * Connects to Photon on start and joins a random room once in the lobby. If no room can be joined
 * it creates one, and it shows the connection state on screen.
 */
using UnityEngine;

public class PhotonManager : Photon.MonoBehaviour {

	// Use this for initialization
	void Start () {
        PhotonNetwork.ConnectUsingSettings("0.1");
        PhotonNetwork.sendRate = 30;
	}

    //ロビーに接続したよ
    void OnJoinedLobby()
    {
        PhotonNetwork.JoinRandomRoom();
    }
    
    //ランダムルーム参加エラー
    void OnPhotonRandomJoinFailed()
    {
        PhotonNetwork.CreateRoom(null);
    }

    //部屋に入ったよ
    void OnJoinedRoom()
    {
    }

    //コネクション情報を画面表示
    void OnGUI(){
        GUILayout.Label(PhotonNetwork.connectionStateDetailed.ToString());
    }
}
