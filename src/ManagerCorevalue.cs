using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The flags and values that the menu and the game hand each other; kept across scenes.
/// </summary>
public class ManagerCorevalue : Photon.MonoBehaviour
{
    public static ManagerCorevalue Instance;
    public bool m_isdcgameclickexit;
    public bool m_isplayBot;
    public bool m_isplayOffline;
    public bool m_iplaycustomgame;
    public int m_numberBotPVBot;
    public bool m_exitnoclick;
    public int m_levelCurretSellect;
    public string m_nameMap;
    public float m_TimeMaxInRound;
    public bool m_EndGameOnline;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    // The leave callback: after an Exit click the player goes back to the menu.
    void OnLeftRoom()
    {
        if (m_exitnoclick)
        {
            m_exitnoclick = false;
            SceneManager.LoadScene("Menu");
        }
    }
}
