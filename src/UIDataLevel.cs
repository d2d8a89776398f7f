/*
 * Defines a map entry (display name, sprite, scene name) and a level panel that rebuilds its
 * roster each time it is enabled. OnEnable reads the selected level index from ManagerCorevalue
 * and looks up that level's map id in DataLevelPlayConfig. It uses the id to index m_datamap, then
 * spawns one UIdatabot row for the player and one per configured bot under the SWAT or terrorist
 * anchor. CreateRoomOfline uses the map cached by OnEnable in m_mapcurre, so the panel must have
 * been enabled before it is called.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
[System.Serializable]
public class DataMapLevel
{
    public string m_nameMap;
    public Sprite m_avatarmap;
    public string m_nameScene;
}

public class UIDataLevel : MonoBehaviour
{
    public int m_level;
    public int numberswat;
    public int numberTerroist;

    public Transform m_posswat;
    public Transform m_posterroist;
    public GameObject m_botuiprefab;
    /// <summary>
    /// Indexed by the level config's m_idmap, so it needs an entry for every map id the levels use.
    /// </summary>
    public List<DataMapLevel> m_datamap;
    public DataMapLevel m_mapcurre;
    public Text m_txtnameMap;
    public Image m_avatrmap;
    /// <summary>
    /// Holds every row this panel spawned, so the next OnEnable can destroy them before building
    /// new ones.
    /// </summary>
    public List<GameObject> m_listplayer;

    /// <summary>
    /// Rebuilds the team roster each time the panel opens. Old entries are destroyed and the list
    /// is cleared.
    /// </summary>
    void OnEnable()
    {
        m_level = ManagerCorevalue.Instance.m_levelCurretSellect;
        // The level index selects the level entry, and that entry's map id selects the
        // DataMapLevel shown.
        int idmap = DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_idmap;
        m_mapcurre = m_datamap[idmap];
        m_txtnameMap.text = m_mapcurre.m_nameMap;
        m_avatrmap.sprite = m_mapcurre.m_avatarmap;

        if (m_listplayer.Count > 0)
        {
            foreach (GameObject g in m_listplayer)
            {
                Destroy(g);
            }
            m_listplayer.Clear();
        }
        if (DataLevelPlayConfig.Instance.m_listdatalevel.Count > 0)
        {
            numberswat = DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_dataLevelTeamSwat.Count;
            numberTerroist = DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_dataLevelTeamTerroist.Count;
        }

        // A value of 1 puts the player row under the SWAT anchor with team 1, 2 puts it under the
        // terrorist anchor, and any other value adds no player row.
        if (DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_teamplayer == 1)
        {
            GameObject m_playerthis = Instantiate(m_botuiprefab);
            // Reparenting keeps the world scale, so localScale is reset afterwards to give the row
            // its normal size under the anchor.
            m_playerthis.transform.parent = m_posswat;
            m_playerthis.transform.localScale = Vector3.one;
            m_listplayer.Add(m_playerthis);
            // The bot level passed is 5, which matches none of ShowData's 1 to 3, so the player
            // row shows no difficulty badge. Its level text reads "Level N" from the saved Level;
            // for example, 7 gives "Level 7".
            m_playerthis.GetComponent<UIdatabot>().ShowData(1, PlayerPrefs.GetString("NamePlayer"),5,"Level " + PlayerPrefs.GetInt("Level").ToString());
        }
        else if (DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_teamplayer == 2)
        {
            GameObject m_playerthis = Instantiate(m_botuiprefab);
            m_playerthis.transform.parent = m_posterroist;
            m_playerthis.transform.localScale = Vector3.one;
            m_listplayer.Add(m_playerthis);
            m_playerthis.GetComponent<UIdatabot>().ShowData(2, PlayerPrefs.GetString("NamePlayer"), 5, "Level " + PlayerPrefs.GetInt("Level").ToString());
        }

        if (numberswat > 0)
        {
            for (int i = 0; i < numberswat; i++)
            {
                GameObject m_playerthis = Instantiate(m_botuiprefab);
                m_playerthis.transform.parent = m_posswat;
                m_playerthis.transform.localScale = Vector3.one;
                m_listplayer.Add(m_playerthis);
                // Bot rows pass their id_levelbot as the difficulty and leave the level text at
                // ShowData's empty default.
                m_playerthis.GetComponent<UIdatabot>().ShowData(1, DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_dataLevelTeamSwat[i].m_nameplayer, DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_dataLevelTeamSwat[i].id_levelbot);
            }
        }

        if (numberTerroist > 0)
        {
            for (int i = 0; i < numberTerroist; i++)
            {
                GameObject m_playerthis = Instantiate(m_botuiprefab);
                m_playerthis.transform.parent = m_posterroist;
                m_playerthis.transform.localScale = Vector3.one;
                m_listplayer.Add(m_playerthis);
                m_playerthis.GetComponent<UIdatabot>().ShowData(2, DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_dataLevelTeamTerroist[i].m_nameplayer, DataLevelPlayConfig.Instance.m_listdatalevel[m_level].m_dataLevelTeamTerroist[i].id_levelbot);
            }
        }
    }

    /// <summary>
    /// Sets up a local single-player room: Photon offline mode, the offline and bot flags, the map
    /// name and a 300 second round limit.
    /// </summary>
    public void CreateRoomOfline()
    {
        RoomOptions options = new RoomOptions();
        options.MaxPlayers = 5;
        // Offline mode is switched on before CreateRoom is called, so the room is made locally
        // rather than on a server.
        PhotonNetwork.offlineMode = true;
        ManagerCorevalue.Instance.m_isplayOffline = true;
        ManagerCorevalue.Instance.m_isplayBot = true;
        // m_mapcurre is only filled by OnEnable, so it is null if the panel was never enabled.
        ManagerCorevalue.Instance.m_nameMap = m_mapcurre.m_nameMap;
        // The float Range is cast to int, giving 0 or 1 (2 only if it returns exactly 2), so an ad
        // shows about half the time.
        int m_random = (int)Random.Range(0.0f, 2f);
        if (m_random == 1)
        {
            AdmobControl.Instance.showInterstitial();
        }
        // The loading overlay is found by name; if no object has that name, no overlay is shown
        // and the room is still created.
        GameObject m_imageLoad = GameObject.Find("ImageLoading");
        if (m_imageLoad != null)
        {
            Ext.SetActive(m_imageLoad.transform.GetChild(0), true);
        }
        ManagerCorevalue.Instance.m_TimeMaxInRound = 300f;
        // The scene name is stored in ServerOptions before CreateRoom is called.
        ServerOptions.m_namescene = m_mapcurre.m_nameScene;
        ManagerCorevalue.Instance.m_EndGameOnline = false;
        ServerOptions.CreateRoom("My room", options);
    }
}
