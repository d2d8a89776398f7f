/*
 * Fills one roster row. It shows at most one difficulty badge, for levels 1 (easy), 2 (normal) and
 * 3 (hard), and none for other values. It sets the name and uses the SWAT sprite for team 1 and
 * the terrorist sprite for any other id. It then writes the level text, which defaults to empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIdatabot : MonoBehaviour
{
    public Text m_txtnameplayer;
    public Text m_txtlevelplayer;
    public Sprite m_imageswat;
    public Sprite m_imageterroist;
    public Sprite m_avatarplayer;
    public Image m_imageteam;
    public GameObject m_boteasy;
    public GameObject m_botenormal;
    public GameObject m_bothard;
    public void ShowData(int idteam, string m_nameplayer, int m_levelbot = 1,string m_namelevel="")
    {
        m_boteasy.SetActive(false);
        m_botenormal.SetActive(false);
        m_bothard.SetActive(false);
        if (m_levelbot == 1)
        {
            m_boteasy.SetActive(true);
        }
        else if (m_levelbot == 2)
        {
            m_botenormal.SetActive(true);
        }
        else if (m_levelbot == 3)
        {
            m_bothard.SetActive(true);
        }
        m_txtnameplayer.text = m_nameplayer;
        if(idteam==1)
        {
            m_imageteam.sprite = m_imageswat;
        }
        else
        {
            m_imageteam.sprite = m_imageterroist;
        }
        m_txtlevelplayer.text = m_namelevel;
    }
}
