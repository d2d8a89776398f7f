/*
 * Handles the team and character clicks. Each choice sets the local Photon player's team and
 * replaces the player's character with a fresh copy of the chosen skin, so only one copy exists at
 * a time. Bots are copies of one prefab, kept per side in two lists. RemoveBot takes the newest
 * bot of a side, and AddBot always adds terrorists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Puts the local player on a side (blue is terrorist, red is SWAT), spawns the chosen character
/// and keeps the bots of each side (1 terrorists, 2 SWAT).
/// </summary>
public class TeamSelectGui : Photon.MonoBehaviour
{
    public List<GameObject> m_skinTerrorist;
    public List<GameObject> m_skinSwat;
    public GameObject m_botprefab;
    public List<GameObject> m_botsTerrorist = new List<GameObject>();
    public List<GameObject> m_botsSwat = new List<GameObject>();
    private GameObject m_player;

    public void ChosseTeamTerrorist()
    {
        PhotonNetwork.player.SetTeam(PunTeams.Team.blue);
    }

    public void ChosseTeamCounterTerrorist()
    {
        PhotonNetwork.player.SetTeam(PunTeams.Team.red);
    }

    public void ChoosePlayerTeamTerriorist(int m_idskin)
    {
        // The team is set before the skin lookup, so an index past the list throws but still
        // leaves the team changed.
        ChosseTeamTerrorist();
        SpawnPlayer(m_skinTerrorist[m_idskin]);
    }

    public void ChoosePlayerTeamCounterTerriorist(int m_idskin)
    {
        ChosseTeamCounterTerrorist();
        SpawnPlayer(m_skinSwat[m_idskin]);
    }

    // Bot mode plays SWAT.
    public void ChoosePlaySkinBot(int m_idskin)
    {
        ChoosePlayerTeamCounterTerriorist(m_idskin);
    }

    void SpawnPlayer(GameObject m_skin)
    {
        if (m_player != null)
        {
            Destroy(m_player);
        }
        m_player = Instantiate(m_skin);
    }

    public void CreateBotOffline(int idteam)
    {
        GameObject m_bot = Instantiate(m_botprefab);
        // Any idteam other than 1 counts as SWAT, 0 and 2 alike.
        m_bot.name = (idteam == 1 ? "Terrorist" : "SWAT") + " bot";
        (idteam == 1 ? m_botsTerrorist : m_botsSwat).Add(m_bot);
    }

    public void RemoveBot(int idteam)
    {
        List<GameObject> m_bots = idteam == 1 ? m_botsTerrorist : m_botsSwat;
        if (m_bots.Count > 0)
        {
            Destroy(m_bots[m_bots.Count - 1]);
            m_bots.RemoveAt(m_bots.Count - 1);
        }
    }

    public void AddBot(int m_number)
    {
        for (int i = 0; i < m_number; i++)
        {
            CreateBotOffline(1);
        }
    }
}
