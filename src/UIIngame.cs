/*
 * Runs the in-game HUD and menus as a singleton, with m_instance assigned in Awake. Awake reads
 * the room's "C0" property and the offline flags to pick one of four team-selection layouts: PVP,
 * offline bot counts, PVBOT or custom game. As master in offline non-custom play, it also adds one
 * bot to each side. Buttons forward team and skin choices to the TeamSelectGui found in Awake.
 * While a panel is open, they switch off the DemoFppGameCS component on "FPP-GAME-MAIN" and set
 * the popup flag. ShowEarnIngame caches the kill-based gold and EXP that ExitGame later adds to
 * PlayerPrefs, so earnings are zero unless an exit panel was shown first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Photon;
using UnityEngine.UI;

public class UIIngame : Photon.MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so Instance returns null until this object has woken.
    /// </summary>
    public static UIIngame m_instance;
    private TeamSelectGui m_teamSelectGui;
    public UIBoadScore m_boadscore;
    private bool m_ishowscore;

    public static UIIngame Instance
    {
        get
        {
            return m_instance;
        }
    }

    public UIShowTextKill m_showtxtkill;
    public int TScore;
    public int CTScore;
    [SerializeField]
    private GameObject m_TeamOnline;
    [SerializeField]
    private GameObject m_Teamoffline;
    [SerializeField]
    private GameObject m_tempvbot;
    /// <summary>
    /// Offline bot counts per side, raised by AddBotOffline and lowered by Removebot, which also
    /// toggle the Back and Next buttons.
    /// </summary>
    private int m_numberbotTeamTerrorist;
    private int m_numberbotTeamSwat;
    public GameObject m_btbackteam1;
    public GameObject m_btbackteam2;
    public GameObject m_btNextteam1;
    public GameObject m_btNextteam2;
    public Text m_txtnumberteam1Bot;
    public Text m_txtnumberteam2Bot;
    /// <summary>
    /// Filled by ShowEarnIngame and read by ExitGame.
    /// </summary>
    private int m_goldEarn;
    private int m_expearn;
    [SerializeField]
    private Text m_txtexpEarn;
    [SerializeField]
    private Text m_txtGoldEarn;

    [SerializeField]
    private Text m_txtexpEarnEndGame;
    [SerializeField]
    private Text m_txtGoldEarnEndGame;
    private int m_kill;
    private int m_deaths;
    [SerializeField]
    private GameObject m_ChooseteamOffline;
    [SerializeField]
    private GameObject m_chooseTeampvp;
    /// <summary>
    /// Set in Awake for the PVP and offline layouts only; in the PVBOT and custom layouts it stays
    /// null, which CloseGameObject checks for.
    /// </summary>
    private GameObject m_chooseteamcurre;
    public GameObject m_imageRip;
    public GameObject m_PanelExit;
    public GameObject m_PanelExitEndGame;
    public GameObject m_btExit;
    public UIHelpControll m_help;
    [SerializeField]
    private bool m_ishelpbool;
    private bool m_showChat;
    public Text m_txtPing;
    public List<GameObject> m_listimageTeamswat;
    public List<GameObject> m_listimageTeamTerroist;
    /// <summary>
    /// The team sizes last drawn by the ShowPlayerCurrentTeam methods. ButtonAutoAssignTeam
    /// compares them to pick a side.
    /// </summary>
    public int numberSwatCurr;
    public int numberTerroistCurr;
    public bool m_isFirstChooseTeamOffline = false;

    void Awake()
    {
        // GetInt returns 0 for a missing key, so help tips stay on until a nonzero "Help" value is
        // saved.
        if (PlayerPrefs.GetInt("Help") == 0)
        {
            m_ishelpbool = true;
        }
        else
        {
            m_ishelpbool = false;
        }

        ManagerCorevalue.Instance.m_isdcgameclickexit = false;
        m_instance = this;
        m_txtnameplayer.text = PhotonNetwork.playerName;
        // Keeps the life text's starting colour so ChangervaluerLife can restore it after showing
        // red.
        m_colorlife = m_txtlife.color;
        // Start and every team or skin handler use this reference, so a TeamSelectGui must be in
        // the scene when Awake runs.
        m_teamSelectGui = FindObjectOfType<TeamSelectGui>();
        if (!PhotonNetwork.isMasterClient)
        {
            // Only non-master clients derive the bot flag from the room's "C0" value here.
            if (PhotonNetwork.room.customProperties["C0"].ToString() == "PVBOT")
            {
                ManagerCorevalue.Instance.m_isplayBot = true;
            }
        }
        // offlineMode is tested before the room property, so the property is not read in offline
        // play. The branches are checked in order, and the first one that matches sets the layout.
        if (!PhotonNetwork.offlineMode && PhotonNetwork.room.customProperties["C0"].ToString() == "PVP")
        {
            m_TeamOnline.SetActive(true);
            m_Teamoffline.SetActive(false);
            m_tempvbot.SetActive(false);
            m_btchooseteam.SetActive(true);
            m_chooseteamcurre = m_chooseTeampvp;
        }
        else if (ManagerCorevalue.Instance.m_isplayOffline==true && ManagerCorevalue.Instance.m_iplaycustomgame==false)
        {
            m_TeamOnline.SetActive(false);
            m_Teamoffline.SetActive(true);
            m_tempvbot.SetActive(false);
            m_btchooseteam.SetActive(true);
            m_chooseteamcurre = m_ChooseteamOffline;
        }
        else if (!PhotonNetwork.offlineMode && PhotonNetwork.room.customProperties["C0"].ToString() == "PVBOT")
        {
            if (PhotonNetwork.isMasterClient)
            {
                // Only the master client adds the PVBOT bots, using the count stored in
                // ManagerCorevalue.
                Bs._TeamSelectGui.AddBot(ManagerCorevalue.Instance.m_numberBotPVBot);
            }

            m_TeamOnline.SetActive(false);
            m_Teamoffline.SetActive(false);
            m_tempvbot.SetActive(true);
            m_btchooseteam.SetActive(false);
        }
        else if(ManagerCorevalue.Instance.m_iplaycustomgame==true){
            m_TeamOnline.SetActive(false);
            m_Teamoffline.SetActive(false);
            m_tempvbot.SetActive(false);
            m_btchooseteam.SetActive(false);
        }

        if (PhotonNetwork.isMasterClient)
        {
            if (PhotonNetwork.offlineMode == true && ManagerCorevalue.Instance.m_isplayOffline == true && ManagerCorevalue.Instance.m_iplaycustomgame == false)
            {
                // Each call raises that side's counter to 1 and creates a bot, so an offline match
                // starts with one bot per side.
                AddBotOffline(1);
                AddBotOffline(2);
            }
        }
    }

    void Start()
    {
        // In bot mode the team is fixed to counter-terrorist and the team groups are hidden, so
        // Start must run after Awake has located m_teamSelectGui.
        if (ManagerCorevalue.Instance.m_isplayBot)
        {
            HideTeamGroups();
            m_teamSelectGui.ChosseTeamCounterTerrorist();
        }
    }

    public void ChangeCameraMode()
    {
        Bs._ObsCamera.ChangeCameraMode();
    }

    public void SHowChat(GameObject g)
    {
        // The panel follows this flag, not its own active state, so each call flips it from
        // whatever the last call left.
        m_showChat = !m_showChat;

        if (m_showChat)
        {
            g.SetActive(true);
        }
        else
        {
            g.SetActive(false);
        }
    }

    public void ExitGame()
    {
        int m_goldsum = PlayerPrefs.GetInt("Gold");
        m_goldsum += m_goldEarn;
        PlayerPrefs.SetInt("Gold", m_goldsum);
        float m_expcurre = PlayerPrefs.GetFloat("ExpCurrent");
        m_expcurre += m_expearn;
        PlayerPrefs.SetFloat("ExpCurrent", m_expcurre);
        int m_idlevelnext = PlayerPrefs.GetInt("Level") + 1;

        // Compares the new EXP total with the next level's m_expNeed. For example, with Level 3,
        // saved EXP 40 and 25 earned, the total is 65; if level 4 needs 60, Level becomes 4. At
        // most one level is gained per exit, and EXP is not reduced.
        if (m_expcurre >= LevelConfig.Instance.m_listdatalevel[m_idlevelnext].m_expNeed)
        {
            int m_level = PlayerPrefs.GetInt("Level");
            m_level++;
            PlayerPrefs.SetInt("Level", m_level);
        }

        int kill = PlayerPrefs.GetInt("Kill");
        int deaths = PlayerPrefs.GetInt("Deaths");
        kill += m_kill;
        deaths += m_deaths;
        PlayerPrefs.SetInt("Kill", kill);
        PlayerPrefs.SetInt("Deaths", deaths);
        // Progress is written to disk before LeaveRoom is called.
        PlayerPrefs.Save();
        ManagerCorevalue.Instance.m_exitnoclick = true;
        PhotonNetwork.LeaveRoom();
    }

    public void SHowScore(GameObject g)
    {
        m_ishowscore = !m_ishowscore;

        // Decides by the panel's current active state. Opening it disables touch input, sets the
        // popup flag and refreshes the scores; closing it reverses the input and flag.
        if (g.activeInHierarchy == false)
        {
            GameObject m_UICam = GameObject.Find("FPP-GAME-MAIN").gameObject;
            if (m_UICam != null)
            {
                m_UICam.GetComponent<DemoFppGameCS>().enabled = false;
            }
            g.SetActive(true);
            Bs._Game.ShowScore();
            Bs._ObsCamera.m_popupshow = true;
        }
        else
        {
            GameObject m_UICam = GameObject.Find("FPP-GAME-MAIN").gameObject;
            if (m_UICam != null)
            {
                m_UICam.GetComponent<DemoFppGameCS>().enabled = true;
            }
            g.SetActive(false);
            Bs._ObsCamera.m_popupshow = false;
        }
    }

    public void OnPhotonPlayerConnected(PhotonPlayer player)
    {
        Ext.SetActive(m_txtstutus, true);
        m_txtstutus.text = "Welcom Player " + player.name + " Connected game";
    }

    public void OnPhotonPlayerDisconnected(PhotonPlayer player)
    {
        Ext.SetActive(m_txtstutus, true);
        m_txtstutus.text = "WTF! Player " + player.name + " Disconnected game";
    }

    [SerializeField]
    private Text m_txtstutus;


    public Text m_txtlife;
    private Color m_colorlife;
    public Text m_txtArmor;
    public Text m_txtbuleetcurr;
    public Text m_bullettotal;
    public Text m_txtscoreteam1;
    public Text m_txtscoreteam2;
    public Text m_txtnameplayer;
    [SerializeField]
    private Text m_txtnumberTerrorist;
    [SerializeField]
    private Text m_txtnumberCounterTerrorist;

    public void ChangervaluerArmor(int m_value)
    {
        m_txtArmor.text = m_value.ToString();
    }

    /// <summary>
    /// Negative values still turn the text red but leave the old number shown; for example, -5
    /// leaves the previous value in red.
    /// </summary>
    public void ChangervaluerLife(int m_valuelife)
    {
        // Red at 20 or below; above that the colour set at start comes back.
        if (m_valuelife <= 20)
        {
            m_txtlife.color = Color.red;
        }
        else
        {
            m_txtlife.color = m_colorlife;
        }
        if (m_valuelife >= 0)
        {
            m_txtlife.text = m_valuelife.ToString();
        }
    }

    public GameObject m_avatargun43;
    public GameObject m_avatargun47;
    public GameObject m_avatargun31;


    public void ChangerAvartatGun(int m_idgun)
    {
        // All three icons are hidden first, so an id other than 43, 47 or 31 leaves no gun icon
        // shown.
        m_avatargun43.SetActive(false);
        m_avatargun31.SetActive(false);
        m_avatargun47.SetActive(false);

        switch (m_idgun)
        {
            case 43:
                m_avatargun43.SetActive(true);
                break;
            case 47:
                m_avatargun47.SetActive(true);
                break;
            case 31:
                m_avatargun31.SetActive(true);
                break;
        }
    }

    public void ShowNumberPeople()
    {
        int m_sumer_teamterroist = 0;
        int m_sumer_teamswat = 0;
        if (PhotonNetwork.room.playerCount > 0)
        {
            foreach (PhotonPlayer pl in PhotonNetwork.playerList)
            {
                // Blue players are counted as terrorists and red players as SWAT.
                if (pl.GetTeam() == PunTeams.Team.blue)
                {
                    m_sumer_teamterroist++;
                }

                if (pl.GetTeam() == PunTeams.Team.red)
                {
                    m_sumer_teamswat++;
                }
            }
        }

        if (Bs._Game.m_modegamePlayPeople)
        {
            m_txtnumberTerrorist.text = m_sumer_teamterroist.ToString();
            m_txtnumberCounterTerrorist.text = m_sumer_teamswat.ToString();
        }
        else
        {
            // When not in people mode, the terrorist count comes from ReturnTerroist, while the
            // SWAT count still comes from the player list.
            m_txtnumberTerrorist.text = Bs._Game.ReturnTerroist().ToString();
            m_txtnumberCounterTerrorist.text = m_sumer_teamswat.ToString();
        }
    }

    public void Showplayerplayeoffline(int teamterroist,int teamswat)
    {
        m_txtnumberTerrorist.text = teamterroist.ToString();
        m_txtnumberCounterTerrorist.text = teamswat.ToString();
    }

    public GameObject m_imageheadshoot;
    public void ShowHeadShoot()
    {
        m_imageheadshoot.SetActive(true);
        // Each call starts its own timer, so an earlier call can hide the image less than 1.5
        // seconds after a later one.
        StartCoroutine(HideHeadShoot());
    }
    public void ShowPanelexit()
    {
        m_PanelExit.SetActive(true);
        ShowEarnIngame(m_txtGoldEarn, m_txtexpEarn);
    }

    public void PaneExitEndGame()
    {
        m_PanelExitEndGame.SetActive(true);
        // The end-game exit panel hides the exit button and fills its own pair of earning texts.
        m_btExit.SetActive(false);
        ShowEarnIngame(m_txtGoldEarnEndGame, m_txtexpEarnEndGame);
    }

    IEnumerator HideHeadShoot()
    {
        yield return new WaitForSeconds(1.5f);
        m_imageheadshoot.SetActive(false);
    }

    public GameObject m_groupsellectTeam;
    public GameObject m_groupTerorists;
    public GameObject m_groupCounterTerorists;
    public GameObject m_groupAll;
    public GameObject m_groupskinnbot;


    void HideTeamGroups()
    {
        m_groupCounterTerorists.SetActive(false);
        m_groupTerorists.SetActive(false);
    }

    public void HidenGameObject(GameObject g)
    {
        m_ishowscore = false;
        g.SetActive(false);
    }

    public void CloseGameObject(GameObject gg)
    {
        m_ishowscore = false;
        if (m_chooseteamcurre != null)
        {
            m_chooseteamcurre.SetActive(false);
        }
        if (gg != null)
        {
            gg.SetActive(false);
        }
    }

    /// <summary>
    /// Behaves like CloseGameObject but leaves m_ishowscore unchanged.
    /// </summary>
    public void CloseGameObjectPanelScore(GameObject gg)
    {
        if (m_chooseteamcurre != null)
        {
            m_chooseteamcurre.SetActive(false);
        }
        if (gg != null)
        {
            gg.SetActive(false);
        }
    }

    /// <summary>
    /// Closes the score panel and hides both team groups. It also gives touch input back and clears
    /// the popup flag.
    /// </summary>
    public void Hidenscore(GameObject h)
    {
        HideTeamGroups();
        m_ishowscore = false;
        h.SetActive(false);
        GameObject m_UICam = GameObject.Find("FPP-GAME-MAIN").gameObject;
        if (m_UICam != null)
        {
            m_UICam.GetComponent<DemoFppGameCS>().enabled = true;
        }
        Bs._ObsCamera.m_popupshow = false;
    }

    public void ShowGameObject(GameObject g)
    {
        HideTeamGroups();
        g.SetActive(true);
    }

    public void ChooseTeamTerrorist()
    {
        m_teamSelectGui.ChosseTeamTerrorist();

        if (m_ishelpbool)
        {
            m_help.idteam = 1;
            m_help.ShowTip2();
        }
    }

    public GameObject m_btchooseteam;
    private bool m_iChangeTeam;

    public void BtChooseteam()
    {
        // Toggles the current team picker and blocks touch input while the picker is open.
        if (m_chooseteamcurre.activeInHierarchy == false)
        {
            m_chooseteamcurre.SetActive(true);
            ShowOrHidenTouch(0);
        }
        else
        {
            m_chooseteamcurre.SetActive(false);
            ShowOrHidenTouch(1);
        }
    }

    public void ChooseTeamCounterTerrorist()
    {
        m_teamSelectGui.ChosseTeamCounterTerrorist();
        if (m_ishelpbool)
        {
            m_help.idteam = 2;
            m_help.ShowTip2();
        }
    }

    public void Back()
    {
        m_groupsellectTeam.SetActive(true);
        m_groupCounterTerorists.SetActive(false);
        m_groupTerorists.SetActive(false);
    }

    public void SellectPlayerTeamTerrorist(int idskin)
    {
        m_teamSelectGui.ChoosePlayerTeamTerriorist(idskin);
        m_groupAll.SetActive(false);
        if (m_ishelpbool)
        {
            m_help.ShowTip3();
        }
    }

    public void SellectPlayerTeamCounterTerrorist(int idskin)
    {
        m_teamSelectGui.ChoosePlayerTeamCounterTerriorist(idskin);
        m_groupAll.SetActive(false);
        m_tempvbot.SetActive(false);
        if (m_ishelpbool)
        {
            m_help.ShowTip3();
        }
    }

    public void SellectPlayerPlayPVBOT(int idskin)
    {
        m_teamSelectGui.ChosseTeamCounterTerrorist();
        m_groupAll.SetActive(false);
        m_tempvbot.SetActive(false);
        // Looks up TeamSelectGui again rather than using the reference cached in Awake.
        TeamSelectGui gui = FindObjectOfType<TeamSelectGui>();
        if (gui != null)
        {
            gui.ChoosePlaySkinBot(idskin);
        }
        if (m_ishelpbool)
        {
            m_help.idteam = 2;
            m_help.ShowTip3();
        }
    }

    public void ChooseSkinnPlaywithbot(int id)
    {
        m_teamSelectGui.ChoosePlaySkinBot(id);
        m_groupAll.SetActive(false);
        if (m_ishelpbool)
        {
            m_help.idteam = 2;
            m_help.ShowTip3();
        }
    }

    #region Botoffline

    /// <summary>
    /// Only team ids 1 and 2 do anything.
    /// </summary>
    public void AddBotOffline(int idteam)
    {
        if (idteam == 1)
        {
            m_numberbotTeamTerrorist++;
            m_teamSelectGui.CreateBotOffline(idteam);
            m_txtnumberteam1Bot.text = m_numberbotTeamTerrorist.ToString();

            // Nothing here caps the count; at 5 or more the Next button for that side is hidden,
            // and below that the Back button is shown.
            if (m_numberbotTeamTerrorist >= 5)
            {
                m_btNextteam1.SetActive(false);
            }
            else
            {
                m_btbackteam1.SetActive(true);
            }
        }

        if (idteam == 2)
        {
            m_numberbotTeamSwat++;
            m_teamSelectGui.CreateBotOffline(idteam);
            m_txtnumberteam2Bot.text = m_numberbotTeamSwat.ToString();
            if (m_numberbotTeamSwat >= 5)
            {
                m_btNextteam2.SetActive(false);
            }
            else
            {
                m_btbackteam2.SetActive(true);
            }
        }
    }

    public void Removebot(int id)
    {
        if (id == 1)
        {
            m_numberbotTeamTerrorist--;
            m_teamSelectGui.RemoveBot(id);
            m_txtnumberteam1Bot.text = m_numberbotTeamTerrorist.ToString();
            // At 1 or below, the Back button for that side is hidden; otherwise Next is shown
            // again.
            if (m_numberbotTeamTerrorist <= 1)
            {
                m_btbackteam1.SetActive(false);
            }
            else
            {
                m_btNextteam1.SetActive(true);
            }
        }
        if (id == 2)
        {
            m_numberbotTeamSwat--;
            m_teamSelectGui.RemoveBot(id);
            m_txtnumberteam2Bot.text = m_numberbotTeamSwat.ToString();
            if (m_numberbotTeamSwat <= 1)
            {
                m_btbackteam2.SetActive(false);
            }
            else
            {
                m_btNextteam2.SetActive(true);
            }
        }
    }
    #endregion

    #region boardscore
    public void ShowEarnIngame(Text m_txtgold, Text m_txtExp)
    {
        GameObject m_UICam = GameObject.Find("FPP-GAME-MAIN").gameObject;
        if (m_UICam != null)
        {
            m_UICam.GetComponent<DemoFppGameCS>().enabled = false;
        }
        Bs._ObsCamera.m_popupshow = true;
        m_kill = Bs._Game.KilledPlayer();
        m_deaths = Bs._Game.DeathsPlayer();
        // Gold is kills × 100 and EXP is kills × 5 + 10; for example, 3 kills give 300 gold and 25
        // EXP. Deaths are cached for ExitGame.
        m_goldEarn = m_kill * 100;
        m_txtgold.text = "+ " + m_goldEarn.ToString() + " Gold";
        m_expearn = m_kill * 5 + 10;
        m_txtExp.text = "+" + m_expearn.ToString() + "EXP";
    }

    public void ButoonNoExit()
    {
        GameObject m_UICam = GameObject.Find("FPP-GAME-MAIN").gameObject;
        if (m_UICam != null)
        {
            m_UICam.GetComponent<DemoFppGameCS>().enabled = true;
        }
        Bs._ObsCamera.m_popupshow = false;
    }
    #endregion

    public void ShowOrHidenTouch(int id)
    {
        GameObject m_UICam = GameObject.Find("FPP-GAME-MAIN").gameObject;
        if (m_UICam != null)
        {
            m_UICam.GetComponent<DemoFppGameCS>().enabled = false;
        }

        // An id of 0 blocks touch input and sets the popup flag; any other id restores both.
        if (id == 0)
        {
            m_UICam.GetComponent<DemoFppGameCS>().enabled = false;
            Bs._ObsCamera.m_popupshow = true;
        }
        else
        {
            m_UICam.GetComponent<DemoFppGameCS>().enabled = true;
            Bs._ObsCamera.m_popupshow = false;
        }
    }

    public void PlaySoundCLick()
    {
        SoundManager.Instance.SoundClick();
    }

    public void ChangeTitleChoosTeam(Text m_txt)
    {
        m_txt.text = "Choose Team";
    }

    public void ChangeTitleChoosCharracto(Text m_txt)
    {
        m_txt.text = "Choose Character";
    }

    public void adsShow()
    {
        AdmobControl.Instance.showInterstitial();
    }

    public void AddRoomPropertyNumberPeople(int idteam)
    {
        ExitGames.Client.Photon.Hashtable data = new ExitGames.Client.Photon.Hashtable();
        if (idteam == 1)
        {
            // The room stores counts as strings, so this parses the value, adds one and writes it
            // back. The "CountSWAT" or "CountTerrost" key must already exist. Team id 1 updates
            // the SWAT count, and any other id updates the terrorist count.
            int m_countswat = int.Parse(PhotonNetwork.room.customProperties["CountSWAT"].ToString());
            m_countswat++;
            data.Add("CountSWAT", m_countswat.ToString());
            PhotonNetwork.room.SetCustomProperties(data);
        }
        else
        {
            int m_countterrorist = int.Parse(PhotonNetwork.room.customProperties["CountTerrost"].ToString());
            m_countterrorist++;
            data.Add("CountTerrost", m_countterrorist.ToString());
            PhotonNetwork.room.SetCustomProperties(data);
        }
    }

    public void ButtonAutoAssignTeam()
    {
        // Joins the side with fewer players; SWAT on a tie.
        if (numberSwatCurr <= numberTerroistCurr)
        {
            ChooseTeamCounterTerrorist();
        }
        else
        {
            ChooseTeamTerrorist();
        }
    }

    public void ShowPlayerCurrentTeamSwat(int number)
    {
        // Images are redrawn only when the count changes. For example, a count of 3 hides all
        // images, then shows the first three. The count must not exceed the number of images in
        // the list.
        if (number != numberSwatCurr)
        {
            numberSwatCurr = number;
            Debug.Log("UpdateImage");
            foreach (GameObject g in m_listimageTeamswat)
            {
                g.SetActive(false);
            }
            for (int i = 0; i < number; i++)
            {
                m_listimageTeamswat[i].SetActive(true);
            }
        }
    }

    public void ShowPlayerCurrentTeamTerroist(int number)
    {
        if (number != numberTerroistCurr)
        {
            numberTerroistCurr = number;
            Debug.Log("UpdateImage");
            foreach (GameObject g in m_listimageTeamTerroist)
            {
                g.SetActive(false);
            }
            for (int i = 0; i < number; i++)
            {
                m_listimageTeamTerroist[i].SetActive(true);
            }
        }
    }
}
