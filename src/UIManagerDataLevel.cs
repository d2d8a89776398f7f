using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Builds the campaign level grid: unlocked buttons numbered from 1, then locked placeholders for
/// the rest.
/// </summary>
public class UIManagerDataLevel : MonoBehaviour
{
    public GameObject m_levelprefabbt;
    public GameObject m_levellockprefab;
    public GameObject m_UIMenu;
    public GameObject m_leveldata;

    void Start()
    {
        int m_count = DataLevelPlayConfig.Instance.m_listdatalevel.Count;
        // Level 1 is unlocked until LevelUnlock is saved. If LevelUnlock exceeds the level count,
        // extra unlocked buttons are still made and no locked ones appear.
        int m_levelunlock = PlayerPrefs.GetInt("LevelUnlock", 1);
        if (m_count > 0)
        {
            //unlockdata
            for (int i = 0; i < m_levelunlock; i++)
            {
                GameObject m_level = Instantiate(m_levelprefabbt);
                m_level.transform.parent = transform;
                m_level.transform.localScale = Vector3.one;
                m_level.GetComponent<UIBtLevel>().ShowTxtLevel(i + 1);
            }



            for (int i = m_levelunlock; i < m_count; i++)
            {
                GameObject m_level = Instantiate(m_levellockprefab);
                m_level.transform.parent = transform;
                m_level.transform.localScale = Vector3.one;
            }

        }
    }
}
