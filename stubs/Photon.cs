// Stand-in for Photon PUN 1.x and its server (a game's server, not rebuilt): one in-process room,
// the local player, the callbacks the project answers, and calls that play the other players.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;

namespace ExitGames.Client.Photon
{
    public class Hashtable : Dictionary<object, object>
    {
        public new object this[object key]
        {
            get { return TryGetValue(key, out object value) ? value : null; }
            set { base[key] = value; }
        }
    }
}

namespace Photon
{
    public class MonoBehaviour : UnityEngine.MonoBehaviour { }
}

public class PhotonPlayer
{
    public string name;
    public PunTeams.Team team;
    public PhotonPlayer(string name) { this.name = name; }
}

public class PunTeams
{
    public enum Team : byte { none, red, blue }
}

public static class TeamExtensions
{
    public static PunTeams.Team GetTeam(this PhotonPlayer player) { return player.team; }
    /// <summary>
    /// Keeps the team in a field only; PUN stores it in the player's custom properties, where other
    /// clients see it.
    /// </summary>
    public static void SetTeam(this PhotonPlayer player, PunTeams.Team team) { player.team = team; }
}

public class RoomOptions
{
    public byte MaxPlayers;
    public Hashtable customRoomProperties;
}

public class TypedLobby { }

public class Room
{
    public string name;
    public Hashtable customProperties = new Hashtable();
    internal List<PhotonPlayer> m_players = new List<PhotonPlayer>();
    internal PhotonPlayer m_master;
    public int playerCount { get { return m_players.Count; } }

    public void SetCustomProperties(Hashtable propertiesToSet)
    {
        foreach (KeyValuePair<object, object> p in propertiesToSet) customProperties[p.Key] = p.Value;
    }
}

public static class PhotonNetwork
{
    static Room s_room;
    public static bool offlineMode;
    public static PhotonPlayer player = new PhotonPlayer("");
    public static string playerName { get { return player.name; } set { player.name = value; } }
    public static Room room { get { return s_room != null && s_room.m_players.Contains(player) ? s_room : null; } }
    public static bool isMasterClient { get { return offlineMode || (room != null && room.m_master == player); } }
    public static PhotonPlayer[] playerList { get { return room == null ? new PhotonPlayer[0] : room.m_players.ToArray(); } }

    /// <summary>
    /// Always returns true and sends no OnCreatedRoom or OnJoinedRoom, which PUN calls once the
    /// server answers.
    /// </summary>
    public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
    {
        OpenRoom(player, roomName, roomOptions);
        return true;
    }

    /// <summary>
    /// Adds the player at once and sends no OnJoinedRoom, unlike PUN, which calls it after the
    /// server lets the client in.
    /// </summary>
    public static bool JoinRoom(string roomName)
    {
        if (s_room == null || s_room.name != roomName) return false;
        s_room.m_players.Add(player);
        return true;
    }

    public static void LeaveRoom()
    {
        if (s_room != null) s_room.m_players.Remove(player);
        Send("OnLeftRoom");
    }

    public static void LoadLevel(string levelName) { SceneManager.LoadScene(levelName); }

    // Stand-in for the server: another player makes the room, enters it or leaves it.
    public static void OpenRoom(PhotonPlayer master, string roomName, RoomOptions roomOptions)
    {
        s_room = new Room { name = roomName, m_master = master };
        s_room.m_players.Add(master);
        if (roomOptions.customRoomProperties != null) s_room.SetCustomProperties(roomOptions.customRoomProperties);
    }

    public static void OtherEnters(string name)
    {
        var other = new PhotonPlayer(name);
        room.m_players.Add(other);
        Send("OnPhotonPlayerConnected", other);
    }

    public static void OtherLeaves(string name)
    {
        PhotonPlayer other = room.m_players.First(p => p != player && p.name == name);
        room.m_players.Remove(other);
        Send("OnPhotonPlayerDisconnected", other);
    }

    static void Send(string method, params object[] args)
    {
        foreach (UnityEngine.MonoBehaviour b in UnityEngine.Object.FindObjectsOfType<UnityEngine.MonoBehaviour>()) b.Call(method, args);
    }
}
