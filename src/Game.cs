using UnityEngine;

/// <summary>
/// The match: the local player's tallies (counted by the shooting code) and the team scores.
/// </summary>
public class Game : Photon.MonoBehaviour
{
    public bool m_modegamePlayPeople;
    public int m_kill;
    public int m_deaths;

    void Start()
    {
        m_modegamePlayPeople = !ManagerCorevalue.Instance.m_isplayBot;
    }

    public int KilledPlayer()
    {
        return m_kill;
    }

    public int DeathsPlayer()
    {
        return m_deaths;
    }

    public int ReturnTerroist()
    {
        return Bs._TeamSelectGui.m_botsTerrorist.Count;
    }

    public void ShowScore()
    {
        UIIngame.Instance.m_txtscoreteam1.text = UIIngame.Instance.TScore.ToString();
        UIIngame.Instance.m_txtscoreteam2.text = UIIngame.Instance.CTScore.ToString();
    }
}
