using UnityEngine;

public static class ServerOptions
{
    public static string m_namescene;

    /// <summary>
    /// Creates the room under the saved player name, then loads the scene set in m_namescene.
    /// </summary>
    public static void CreateRoom(string name, RoomOptions options)
    {
        PhotonNetwork.playerName = PlayerPrefs.GetString("NamePlayer");
        PhotonNetwork.CreateRoom(name, options, null);
        PhotonNetwork.LoadLevel(m_namescene);
    }
}
