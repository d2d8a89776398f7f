using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A level button of the grid; a click opens that level's briefing.
/// </summary>
public class UIBtLevel : MonoBehaviour
{
    public Text m_txtlevel;
    public int m_level;

    public void ShowTxtLevel(int level)
    {
        m_level = level;
        m_txtlevel.text = level.ToString();
    }

    public void ClickLevel()
    {
        ManagerCorevalue.Instance.m_levelCurretSellect = m_level - 1;
        UIManagerDataLevel m_manager = transform.parent.GetComponent<UIManagerDataLevel>();
        m_manager.m_UIMenu.SetActive(false);
        m_manager.m_leveldata.SetActive(true);
    }
}
