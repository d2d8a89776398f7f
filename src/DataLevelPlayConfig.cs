using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DataBotLevel
{
    public string m_nameplayer;
    public int id_levelbot;
}

/// <summary>
/// A campaign level: its map, the player's side (1 SWAT, 2 terrorists) and the bots of each side.
/// </summary>
[System.Serializable]
public class DataLevelPlay
{
    public int m_idmap;
    public int m_teamplayer;
    public List<DataBotLevel> m_dataLevelTeamSwat;
    public List<DataBotLevel> m_dataLevelTeamTerroist;
}

public class DataLevelPlayConfig : MonoBehaviour
{
    public static DataLevelPlayConfig Instance;
    public List<DataLevelPlay> m_listdatalevel;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
