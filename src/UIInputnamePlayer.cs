/*
 * Name-entry panel that hides itself when a name is already saved. Its default name is "Player N",
 * where N runs from 1 to 98 because Random.Range's integer maximum is exclusive. OK saves the
 * typed name, or the default if the field is empty, under "NamePlayer".
 */
using UnityEngine;
using Photon;
using UnityEngine.UI;
using ExitGames.Client.Photon;

public class UIInputnamePlayer : Photon.MonoBehaviour {

    [SerializeField]
    private InputField m_InputName;

    public static string m_nameplayer;

    [SerializeField]
    private Text m_txtName;


    void Awake()
    {
        if (PlayerPrefs.HasKey("NamePlayer"))
        {
            gameObject.SetActive(false);
        }
        m_nameplayer = "Player " + Random.Range(1, 99).ToString();
    }

    public void OK(GameObject m_objClose)
    {
        if (m_InputName.text != string.Empty)
        {
            m_nameplayer = m_InputName.text;
        }
        PlayerPrefs.SetString("NamePlayer", m_nameplayer);
        PlayerPrefs.Save();
        m_txtName.text = m_nameplayer;
        m_objClose.SetActive(false);
    }
}
