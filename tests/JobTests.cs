/*
 * These tests drive the program as a player would. Each one boots it against a temporary prefs
 * file, sends it typed commands such as "click", "type", "set", "online" and "wait", and then
 * checks scene objects, UI text and saved prefs. Start can be called several times in one test on
 * the same prefs file, so a test can check what survives a restart. Parallel runs are turned off
 * because the tests swap the process-wide console writer and point the static PlayerPrefs.FilePath
 * at their own file.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job as a player runs it: the host's start and scenes, driven by its typed commands.
/// </summary>
public class JobTests
{
    /// <summary>
    /// xUnit creates a new instance for each test method, so every test gets its own fresh prefs
    /// path, and that path stays the same for all Start calls within the test.
    /// </summary>
    readonly string m_prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    // Starts the program (again, on the same saved prefs) and runs the commands.
    string Start(params string[] commands)
    {
        // Output written during Boot is thrown away, so the "error:" check in Run only covers the
        // commands.
        Console.SetOut(TextWriter.Null);
        // The path is set before Boot so that Boot reads this test's prefs file.
        PlayerPrefs.FilePath = m_prefs;
        Program.Boot();
        return Run(commands);
    }

    /// <summary>
    /// Commands run in order, and all of their console output is captured. If any output contains
    /// "error:", the test fails. Otherwise the whole text is returned so a test can look for
    /// specific lines.
    /// </summary>
    static string Run(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands) Program.Do(command);
        Assert.DoesNotContain("error:", output.ToString());
        return output.ToString();
    }

    /// <summary>
    /// Each call starts from a fresh boot: the player is named Alice, level 1 is opened and an
    /// offline room is created before the extra commands run.
    /// </summary>
    string PlayOffline(params string[] commands)
    {
        Start("type m_InputName Alice", "click InputName OK InputName", "click 1 ClickLevel", "click LevelData CreateRoomOfline");
        return Run(commands);
    }

    static string TextOf(string name) { return Program.Find(name).GetComponent<Text>().text; }
    /// <summary>
    /// activeInHierarchy is used, so an object that is active itself but sits under a hidden parent
    /// counts as hidden.
    /// </summary>
    static bool Shown(string name) { return Program.Find(name).activeInHierarchy; }
    /// <summary>
    /// FindObjectsOfTypeAll also returns inactive objects, so this counts every object with exactly
    /// this name, shown or not.
    /// </summary>
    static int Count(string name) { return UnityEngine.Resources.FindObjectsOfTypeAll<GameObject>().Count(g => g.name == name); }
    /// <summary>
    /// The tests treat the enabled flag of DemoFppGameCS as the sign that game input is live while
    /// no panel is open.
    /// </summary>
    static bool Input() { return Program.Find("FPP-GAME-MAIN").GetComponent<DemoFppGameCS>().enabled; }

    [Fact]
    public void TypedNameIsSavedAndHidesThePanelOnTheNextStart()
    {
        Start();
        Assert.True(Shown("InputName"));
        Run("type m_InputName Alice", "click InputName OK InputName");
        Assert.False(Shown("InputName"));
        Assert.Equal("Alice", TextOf("NamePlayer"));
        // Restarting on the same prefs file keeps the name panel hidden, which shows the name was
        // saved.
        Start();
        Assert.False(Shown("InputName"));
    }

    [Fact]
    public void EmptyFieldKeepsTheDefaultName()
    {
        Start("click InputName OK InputName");
        // The default name is "Player" followed by a number from 1 to 99 with no leading zero, and
        // it is also written to prefs.
        Assert.Matches("^Player [1-9][0-9]?$", TextOf("NamePlayer"));
        Assert.Equal(TextOf("NamePlayer"), PlayerPrefs.GetString("NamePlayer"));
    }

    [Fact]
    public void NewPlayerHasLevelOneUnlockedAndSavedLevelsUnlockMore()
    {
        Start();
        // A new player has three level slots: one unlocked and two locked. With LevelUnlock set to
        // 2 the split becomes two unlocked and one locked.
        Assert.Equal(1, Count("LevelButton(Clone)"));
        Assert.Equal(2, Count("LevelLocked(Clone)"));
        Assert.True(Shown("1"));
        PlayerPrefs.SetInt("LevelUnlock", 2);
        PlayerPrefs.Save();
        Start();
        Assert.Equal(2, Count("LevelButton(Clone)"));
        Assert.Equal(1, Count("LevelLocked(Clone)"));
        Assert.True(Shown("2"));
    }

    [Fact]
    public void LevelButtonOpensItsBriefingWithoutStaleRows()
    {
        // The prefs are written before Start so that Boot already sees LevelUnlock 3, which makes
        // level 2 clickable.
        PlayerPrefs.FilePath = m_prefs;
        PlayerPrefs.SetInt("LevelUnlock", 3);
        PlayerPrefs.Save();
        Start("type m_InputName Alice", "click InputName OK InputName", "click 2 ClickLevel");
        Assert.Equal("Harbor", TextOf("m_txtnameMap"));
        Assert.Equal("Harbor", Program.Find("m_avatrmap").GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "Eagle", "Falcon" }, Rows("m_posswat").Select(r => r.m_txtnameplayer.text));
        // The typed name fills a terrorist row, and a new player shows "Level 0".
        Assert.Equal(new[] { "Alice", "Jackal" }, Rows("m_posterroist").Select(r => r.m_txtnameplayer.text));
        Assert.Equal("Level 0", Rows("m_posterroist")[0].m_txtlevelplayer.text);
        Assert.True(Rows("m_posswat")[1].m_bothard.activeSelf);

        // Going back to the menu and opening level 1 must replace the rows. Desert has exactly two
        // SWAT rows, with Alice first.
        Run("click LevelData SetActive False", "click UIMenu SetActive True", "click 1 ClickLevel");
        Assert.Equal("Desert", TextOf("m_txtnameMap"));
        Assert.Equal(new[] { "Alice", "Hawk" }, Rows("m_posswat").Select(r => r.m_txtnameplayer.text));
    }

    /// <summary>
    /// Returns the UIdatabot of each child of the team container, in child order. A child without
    /// that component gives a null entry.
    /// </summary>
    static UIdatabot[] Rows(string team)
    {
        Transform t = Program.Find(team).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).GetComponent<UIdatabot>()).ToArray();
    }

    [Fact]
    public void PlayOfflineStartsTheCampaignHud()
    {
        PlayOffline();
        // In this offline room the player starts on the red team, with one bot on each side.
        Assert.True(PhotonNetwork.offlineMode);
        Assert.Equal("Alice", TextOf("m_txtnameplayer"));
        Assert.True(Shown("m_Teamoffline"));
        Assert.Equal(1, Count("Terrorist bot"));
        Assert.Equal(1, Count("SWAT bot"));
        Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());

        // A scene without the loading image still creates the room.
        Start("type m_InputName Alice", "click InputName OK InputName", "click 1 ClickLevel",
            "click ImageLoading SetActive False", "click LevelData CreateRoomOfline");
        // Hiding ImageLoading before creating the room still leads to the in-game HUD.
        Assert.Equal("Alice", TextOf("m_txtnameplayer"));
    }

    [Fact]
    public void OnlineRoomHudFollowsTheRoomMode()
    {
        Start("online PVP");
        Assert.True(Shown("m_TeamOnline"));
        Assert.True(Shown("m_btchooseteam"));

        Run("online PVBOT");
        Assert.True(Shown("m_tempvbot"));
        Assert.False(Shown("m_btchooseteam"));
        // Hosting PVBOT spawns three terrorist bots and hides the choose-team button. Joining a
        // PVBOT room instead sets m_isplayBot and spawns no bots.
        Assert.Equal(3, Count("Terrorist bot"));
        Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());

        Run("join PVBOT");
        Assert.True(ManagerCorevalue.Instance.m_isplayBot);
        Assert.True(Shown("m_tempvbot"));
        Assert.Equal(0, Count("Terrorist bot"));

        // With m_iplaycustomgame set, a DM room shows none of the team panels and no choose-team
        // button.
        Run("set ManagerCorevalue m_iplaycustomgame true", "online DM");
        Assert.False(Shown("m_TeamOnline") || Shown("m_Teamoffline") || Shown("m_tempvbot") || Shown("m_btchooseteam"));
    }

    [Fact]
    public void TeamAndCharacterWithHelpTipsUntilTheLastTip()
    {
        PlayOffline("click UIIngame ChooseTeamTerrorist");
        Assert.Equal(PunTeams.Team.blue, PhotonNetwork.player.GetTeam());
        Assert.True(Shown("m_tip2team1"));
        Run("click UIIngame SellectPlayerTeamTerrorist 1");
        Assert.Equal(1, Count("Terrorist1(Clone)"));
        Assert.False(Shown("m_groupAll"));
        Assert.True(Shown("m_tip3team1"));
        // Picking a character hides m_groupAll, moves on to the third tip and stores Help as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("Help"));

        Run("click UIIngame SellectPlayerTeamCounterTerrorist 0");
        Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());
        Assert.Equal(0, Count("Terrorist1(Clone)"));
        Assert.Equal(1, Count("Swat0(Clone)"));

        // This second offline run uses the same prefs file, where Help is already 1, and neither
        // tip panel is shown.
        PlayOffline("click UIIngame ChooseTeamTerrorist", "click UIIngame SellectPlayerPlayPVBOT 1");
        Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());
        Assert.Equal(1, Count("Swat1(Clone)"));
        Assert.False(Shown("m_tip2team1") || Shown("m_tip3team2"));
    }

    [Fact]
    public void TeamPanelsAndTitles()
    {
        // BtChooseteam is a toggle. The first click opens the team panel and disables input, and
        // the second click reverses both.
        PlayOffline("click UIIngame BtChooseteam");
        Assert.True(Shown("m_ChooseteamOffline"));
        Assert.False(Input());
        Run("click UIIngame BtChooseteam");
        Assert.False(Shown("m_ChooseteamOffline"));
        Assert.True(Input());

        Run("click UIIngame ShowGameObject m_groupTerorists");
        Assert.True(Shown("m_groupTerorists"));
        Run("click UIIngame Back");
        Assert.True(Shown("m_groupsellectTeam"));
        Assert.False(Shown("m_groupTerorists") || Shown("m_groupCounterTerorists"));

        Run("click UIIngame ChangeTitleChoosCharracto Title");
        Assert.Equal("Choose Character", TextOf("Title"));
    }

    [Fact]
    public void AutoAssignJoinsTheSmallerSide()
    {
        // With 2 SWAT and 1 terrorist, auto-assign joins blue, the terrorist side. At 2 to 2 it
        // joins red.
        PlayOffline("click UIIngame ShowPlayerCurrentTeamSwat 2", "click UIIngame ShowPlayerCurrentTeamTerroist 1", "click UIIngame ButtonAutoAssignTeam");
        Assert.Equal(PunTeams.Team.blue, PhotonNetwork.player.GetTeam());
        Run("click UIIngame ShowPlayerCurrentTeamTerroist 2", "click UIIngame ButtonAutoAssignTeam");
        Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());
    }

    [Fact]
    public void OfflineBotsFromOneToFiveASide()
    {
        // Starting from one bot, four adds reach the cap of five, and the next button hides. The
        // other side stays at one.
        PlayOffline(Enumerable.Repeat("click UIIngame AddBotOffline 1", 4).ToArray());
        Assert.Equal(5, Count("Terrorist bot"));
        Assert.Equal("5", TextOf("m_txtnumberteam1Bot"));
        Assert.False(Shown("m_btNextteam1"));
        Assert.Equal(1, Count("SWAT bot"));

        // Four removes bring the side back to one bot. The back button hides and the next button
        // shows again.
        Run(Enumerable.Repeat("click UIIngame Removebot 1", 4).ToArray());
        Assert.Equal(1, Count("Terrorist bot"));
        Assert.False(Shown("m_btbackteam1"));
        Assert.True(Shown("m_btNextteam1"));

        Run("click UIIngame AddBotOffline 2");
        Assert.Equal(2, Count("SWAT bot"));
        Assert.True(Shown("m_btbackteam2"));
    }

    [Fact]
    public void LifeArmorGunAndHeadshot()
    {
        PlayOffline("click UIIngame ChangervaluerLife 50", "click UIIngame ChangervaluerArmor 30");
        Assert.Equal("30", TextOf("m_txtArmor"));
        Assert.NotEqual(Color.red, Program.Find("m_txtlife").GetComponent<Text>().color);
        // Life 50 is not shown in red, but life 20 is. The later -5 leaves the text at "20".
        Run("click UIIngame ChangervaluerLife 20", "click UIIngame ChangervaluerLife -5");
        Assert.Equal("20", TextOf("m_txtlife"));
        Assert.Equal(Color.red, Program.Find("m_txtlife").GetComponent<Text>().color);

        Run("click UIIngame ChangerAvartatGun 47");
        Assert.True(Shown("m_avatargun47"));
        // Switching to gun 5 hides each of the avatar images for guns 47, 43 and 31.
        Run("click UIIngame ChangerAvartatGun 5");
        Assert.False(Shown("m_avatargun47") || Shown("m_avatargun43") || Shown("m_avatargun31"));

        // The headshot image is still shown after 1 second and gone after 1.5.
        Run("click UIIngame ShowHeadShoot", "wait 1");
        Assert.True(Shown("m_imageheadshoot"));
        Run("wait 0.5");
        Assert.False(Shown("m_imageheadshoot"));
    }

    [Fact]
    public void TeamCountsInBotAndPeopleModes()
    {
        PlayOffline("click UIIngame AddBotOffline 1", "click UIIngame ShowNumberPeople");
        // In the offline room bots are counted: one added terrorist bot plus the starting one
        // gives 2, against 1 SWAT bot.
        Assert.Equal("2", TextOf("m_txtnumberTerrorist"));
        Assert.Equal("1", TextOf("m_txtnumberCounterTerrorist"));

        Run("online PVP", "click UIIngame ChooseTeamTerrorist", "click UIIngame ShowNumberPeople");
        // In a PVP room only people are counted. The player alone on the terrorist side gives 1 to
        // 0.
        Assert.Equal("1", TextOf("m_txtnumberTerrorist"));
        Assert.Equal("0", TextOf("m_txtnumberCounterTerrorist"));

        Run("click UIIngame ShowPlayerCurrentTeamSwat 3");
        // A count of 3 shows exactly three of the five SWAT images, and ImageSwat3 is not one of
        // them.
        Assert.Equal(3, Enumerable.Range(0, 5).Count(i => Shown("ImageSwat" + i)));
        Assert.False(Shown("ImageSwat3"));
    }

    [Fact]
    public void ScoreBoardChatCameraAndTouch()
    {
        // The TScore and CTScore values set here are copied into the two team score texts when the
        // board opens.
        PlayOffline("set UIIngame TScore 4", "set UIIngame CTScore 6", "click UIIngame SHowScore ScoreBoard");
        Assert.True(Shown("ScoreBoard"));
        Assert.False(Input());
        Assert.Equal("4", TextOf("m_txtscoreteam1"));
        Assert.Equal("6", TextOf("m_txtscoreteam2"));
        Run("click UIIngame SHowScore ScoreBoard");
        Assert.False(Shown("ScoreBoard"));
        Assert.True(Input());

        Run("click UIIngame SHowScore ScoreBoard", "click UIIngame Hidenscore ScoreBoard");
        Assert.False(Shown("ScoreBoard"));
        Assert.False(Bs._ObsCamera.m_popupshow);

        Run("click UIIngame BtChooseteam", "click UIIngame CloseGameObject m_txtPing");
        Assert.False(Shown("m_ChooseteamOffline") || Shown("m_txtPing"));

        Run("click UIIngame SHowChat Chat");
        Assert.True(Shown("Chat"));

        // One click switches to Camera1, and after three clicks in all Camera0 is active again.
        Run("click UIIngame ChangeCameraMode");
        Assert.True(Shown("Camera1"));
        Assert.False(Shown("Camera0"));
        Run("click UIIngame ChangeCameraMode", "click UIIngame ChangeCameraMode");
        Assert.True(Shown("Camera0"));

        Run("click UIIngame ShowOrHidenTouch 0");
        Assert.False(Input());
    }

    [Fact]
    public void ExitSavesTheEarningsAndGoesBackToTheMenu()
    {
        // With 2 kills and 1 death the exit panel offers "+ 200 Gold" and "+20EXP". ExitGame saves
        // these, and 20 EXP reaches Level 1.
        PlayOffline("set Game m_kill 2", "set Game m_deaths 1", "click UIIngame ShowPanelexit");
        Assert.True(Shown("m_PanelExit"));
        Assert.Equal("+ 200 Gold", TextOf("m_txtGoldEarn"));
        Assert.Equal("+20EXP", TextOf("m_txtexpEarn"));
        Assert.False(Input());
        Run("click UIIngame ButoonNoExit");
        Assert.True(Input());

        Run("click UIIngame ExitGame");
        Assert.Equal(200, PlayerPrefs.GetInt("Gold"));
        Assert.Equal(20f, PlayerPrefs.GetFloat("ExpCurrent"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Equal(1, PlayerPrefs.GetInt("Deaths"));
        // Leaving clears the room and shows the main menu.
        Assert.Null(PhotonNetwork.room);
        Assert.True(Shown("UIMenu"));
    }

    [Fact]
    public void EndGamePanelAndNoLevelBelowTheNextThreshold()
    {
        PlayOffline("set Game m_kill 1", "click UIIngame PaneExitEndGame");
        Assert.True(Shown("m_PanelExitEndGame"));
        Assert.False(Shown("m_btExit"));
        Assert.Equal("+15EXP", TextOf("m_txtexpEarnEndGame"));
        Run("click UIIngame ExitGame");
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void StatusLineWhenPlayersJoinAndLeave()
    {
        Start("online PVP", "enter Bob");
        Assert.True(Shown("m_txtstutus"));
        // The expected texts are matched exactly as the program writes them.
        Assert.Equal("Welcom Player Bob Connected game", TextOf("m_txtstutus"));
        Run("leave Bob");
        Assert.Equal("WTF! Player Bob Disconnected game", TextOf("m_txtstutus"));
    }

    [Fact]
    public void RoomTeamCountsGoUp()
    {
        // Two additions to side 1 and one to side 2 give CountSWAT "2" and CountTerrost "1",
        // stored as strings.
        Start("online PVP", "click UIIngame AddRoomPropertyNumberPeople 1", "click UIIngame AddRoomPropertyNumberPeople 1", "click UIIngame AddRoomPropertyNumberPeople 2");
        Assert.Equal("2", PhotonNetwork.room.customProperties["CountSWAT"]);
        Assert.Equal("1", PhotonNetwork.room.customProperties["CountTerrost"]);
    }

    [Fact]
    public void ClickSoundAndAds()
    {
        string output = PlayOffline("click UIIngame PlaySoundCLick", "click UIIngame adsShow");
        Assert.Contains("[audio] plays m_soundclick", output);
        Assert.Contains("[ad] interstitial shows", output);

        // The name was saved by PlayOffline, so these restarts skip the name step. Over 40 room
        // entries, the ad must appear on at least one and be missing on at least one.
        int ads = Enumerable.Range(0, 40).Count(i => Start("click 1 ClickLevel", "click LevelData CreateRoomOfline").Contains("[ad]"));
        Assert.InRange(ads, 1, 39);
    }
}
