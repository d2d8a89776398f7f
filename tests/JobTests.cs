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
    readonly string m_prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");

    // Starts the program (again, on the same saved prefs) and runs the commands.
    string Start(params string[] commands)
    {
        Console.SetOut(TextWriter.Null);
        PlayerPrefs.FilePath = m_prefs;
        Program.Boot();
        return Run(commands);
    }

    static string Run(params string[] commands)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        foreach (string command in commands) Program.Do(command);
        Assert.DoesNotContain("error:", output.ToString());
        return output.ToString();
    }

    string PlayOffline(params string[] commands)
    {
        Start("type m_InputName Alice", "click InputName OK InputName", "click 1 ClickLevel", "click LevelData CreateRoomOfline");
        return Run(commands);
    }

    static string TextOf(string name) { return Program.Find(name).GetComponent<Text>().text; }
    static bool Shown(string name) { return Program.Find(name).activeInHierarchy; }
    static int Count(string name) { return UnityEngine.Resources.FindObjectsOfTypeAll<GameObject>().Count(g => g.name == name); }
    static bool Input() { return Program.Find("FPP-GAME-MAIN").GetComponent<DemoFppGameCS>().enabled; }

    [Fact]
    public void J1_TypedNameIsSavedAndHidesThePanelOnTheNextStart()
    {
        Start();
        Assert.True(Shown("InputName"));
        Run("type m_InputName Alice", "click InputName OK InputName");
        Assert.False(Shown("InputName"));
        Assert.Equal("Alice", TextOf("NamePlayer"));
        Start();
        Assert.False(Shown("InputName"));
    }

    [Fact]
    public void J1_EmptyFieldKeepsTheDefaultName()
    {
        Start("click InputName OK InputName");
        Assert.Matches("^Player [1-9][0-9]?$", TextOf("NamePlayer"));
        Assert.Equal(TextOf("NamePlayer"), PlayerPrefs.GetString("NamePlayer"));
    }

    [Fact]
    public void J2_NewPlayerHasLevelOneUnlockedAndSavedLevelsUnlockMore()
    {
        Start();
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
    public void J3_LevelButtonOpensItsBriefingWithoutStaleRows()
    {
        PlayerPrefs.FilePath = m_prefs;
        PlayerPrefs.SetInt("LevelUnlock", 3);
        PlayerPrefs.Save();
        Start("type m_InputName Alice", "click InputName OK InputName", "click 2 ClickLevel");
        Assert.Equal("Harbor", TextOf("m_txtnameMap"));
        Assert.Equal("Harbor", Program.Find("m_avatrmap").GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "Eagle", "Falcon" }, Rows("m_posswat").Select(r => r.m_txtnameplayer.text));
        Assert.Equal(new[] { "Alice", "Jackal" }, Rows("m_posterroist").Select(r => r.m_txtnameplayer.text));
        Assert.Equal("Level 0", Rows("m_posterroist")[0].m_txtlevelplayer.text);
        Assert.True(Rows("m_posswat")[1].m_bothard.activeSelf);

        Run("click LevelData SetActive False", "click UIMenu SetActive True", "click 1 ClickLevel");
        Assert.Equal("Desert", TextOf("m_txtnameMap"));
        Assert.Equal(new[] { "Alice", "Hawk" }, Rows("m_posswat").Select(r => r.m_txtnameplayer.text));
    }

    static UIdatabot[] Rows(string team)
    {
        Transform t = Program.Find(team).transform;
        return Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).GetComponent<UIdatabot>()).ToArray();
    }

    [Fact]
    public void J4_PlayOfflineStartsTheCampaignHud()
    {
        PlayOffline();
        Assert.True(PhotonNetwork.offlineMode);
        Assert.Equal("Alice", TextOf("m_txtnameplayer"));
        Assert.True(Shown("m_Teamoffline"));
        Assert.Equal(1, Count("Terrorist bot"));
        Assert.Equal(1, Count("SWAT bot"));
        Assert.Equal(PunTeams.Team.red, PhotonNetwork.player.GetTeam());
    }
}
