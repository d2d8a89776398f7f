using UnityEngine;

/// <summary>
/// Tutorial tips for team idteam (1 terrorists, 2 SWAT); the last tip turns the tips off for good.
/// </summary>
public class UIHelpControll : MonoBehaviour
{
    public int idteam;
    public GameObject m_tip2team1;
    public GameObject m_tip2team2;
    public GameObject m_tip3team1;
    public GameObject m_tip3team2;

    public void ShowTip2()
    {
        ShowTip(idteam == 1 ? m_tip2team1 : m_tip2team2);
    }

    public void ShowTip3()
    {
        ShowTip(idteam == 1 ? m_tip3team1 : m_tip3team2);
        PlayerPrefs.SetInt("Help", 1);
        PlayerPrefs.Save();
    }

    void ShowTip(GameObject m_tip)
    {
        foreach (GameObject g in new[] { m_tip2team1, m_tip2team2, m_tip3team1, m_tip3team2 })
        {
            g.SetActive(g == m_tip);
        }
    }
}
