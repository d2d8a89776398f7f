// The start: plays Unity's part and no more. It makes the kept managers with their inspector data,
// builds the Menu and Game scenes as the scene files would, loads the menu, then takes the player's
// clicks and the Photon server's other players as lines on standard input (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Reads commands until standard input ends or quit comes. Prefs set since the last Save reach
    /// their file only after the loop, so they are lost if the process is killed.
    /// </summary>
    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null && Do(line)) { }
        PlayerPrefs.Save();
    }

    public static void Boot()
    {
        // Destroys every object, kept managers too, so a second Boot starts from an empty scene;
        // this runs before LeaveRoom, so no behaviour is left to answer the OnLeftRoom that
        // LeaveRoom sends.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>()) Object.Destroy(go);
        PhotonNetwork.offlineMode = false;
        if (PhotonNetwork.room != null) PhotonNetwork.LeaveRoom();
        SceneManager.m_builders["Menu"] = BuildMenu;
        SceneManager.m_builders["Game"] = BuildGame;
        // AddComponent on an active object outside a scene load runs Awake at once, so the manager
        // sets Instance and marks itself kept before the field is written.
        Make("ManagerCorevalue").AddComponent<ManagerCorevalue>().m_numberBotPVBot = 3;
        // Row i needs i*i*20 exp: row 0 needs 0, row 3 needs 180, row 19 needs 7220.
        Make("LevelConfig").AddComponent<LevelConfig>().m_listdatalevel =
            Enumerable.Range(0, 20).Select(i => new DataLevelExp { m_expNeed = i * i * 20 }).ToList();
        // Arguments run map, player side, SWAT bots, terrorist bots; the first level is map 0,
        // side 1, SWAT bot Hawk at bot level 1, terrorist bots Viper and Cobra.
        Make("DataLevelPlayConfig").AddComponent<DataLevelPlayConfig>().m_listdatalevel = new List<DataLevelPlay>
        {
            Level(0, 1, new[] { Bot("Hawk", 1) }, new[] { Bot("Viper", 1), Bot("Cobra", 2) }),
            Level(1, 2, new[] { Bot("Eagle", 2), Bot("Falcon", 3) }, new[] { Bot("Jackal", 3) }),
            Level(0, 1, new[] { Bot("Wolf", 3) }, new[] { Bot("Raven", 2), Bot("Shark", 3) }),
        };
        // Fill gives m_audio a child holding an AudioSource and m_soundclick a bare clip of that
        // name, so a click prints m_soundclick.
        Fill(Make("SoundManager").AddComponent<SoundManager>());
        SceneManager.LoadScene("Menu");
    }

    static DataLevelPlay Level(int map, int team, DataBotLevel[] swat, DataBotLevel[] terrorists)
    {
        return new DataLevelPlay { m_idmap = map, m_teamplayer = team, m_dataLevelTeamSwat = swat.ToList(), m_dataLevelTeamTerroist = terrorists.ToList() };
    }

    static DataBotLevel Bot(string name, int level)
    {
        return new DataBotLevel { m_nameplayer = name, id_levelbot = level };
    }

    static void BuildMenu()
    {
        // The inner call runs first, so ImageLoading is a root and the inactive Loading object is
        // its child.
        Make("Loading", Make("ImageLoading")).SetActive(false);
        // Prefab sources sit under an inactive root, so they never wake and FindObjectsOfType
        // skips them; copies made from them land at the root, active.
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var name = Make("InputName").AddComponent<UIInputnamePlayer>();
        // m_txtName is not public, so reflection sets it; doing this before Fill keeps Fill, which
        // skips set fields, from replacing it.
        typeof(UIInputnamePlayer).GetField("m_txtName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(name, Make("NamePlayer").AddComponent<Text>());
        Fill(name);
        GameObject menu = Make("UIMenu");
        GameObject data = Make("LevelData");
        // LevelData stays asleep until a level button's ClickLevel switches it on, which then runs
        // its Awake and Start.
        data.SetActive(false);
        var level = data.AddComponent<UIDataLevel>();
        level.m_botuiprefab = Make("BotRow", prefabs);
        Fill(level.m_botuiprefab.AddComponent<UIdatabot>());
        level.m_datamap = new List<DataMapLevel>
        {
            new DataMapLevel { m_nameMap = "Desert", m_avatarmap = new Sprite { name = "Desert" }, m_nameScene = "Game" },
            new DataMapLevel { m_nameMap = "Harbor", m_avatarmap = new Sprite { name = "Harbor" }, m_nameScene = "Game" },
        };
        Fill(level);
        // UIBtLevel.ClickLevel looks this component up on a button's parent and turns m_UIMenu off
        // and m_leveldata on, so both must be wired here.
        var grid = Make("LevelGrid", menu).AddComponent<UIManagerDataLevel>();
        grid.m_levelprefabbt = Make("LevelButton", prefabs);
        Fill(grid.m_levelprefabbt.AddComponent<UIBtLevel>());
        grid.m_levellockprefab = Make("LevelLocked", prefabs);
        grid.m_UIMenu = menu;
        grid.m_leveldata = data;
    }

    static void BuildGame()
    {
        Make("FPP-GAME-MAIN").AddComponent<DemoFppGameCS>();
        GameObject prefabs = Make("Prefabs");
        prefabs.SetActive(false);
        var gui = Make("TeamSelectGui").AddComponent<TeamSelectGui>();
        gui.m_botprefab = Make("Bot", prefabs);
        gui.m_skinTerrorist = Children(prefabs, "Terrorist", 2, 2);
        gui.m_skinSwat = Children(prefabs, "Swat", 2, 2);
        Make("Game").AddComponent<Game>();
        var view = Make("ObsCamera").AddComponent<ObsCamera>();
        // Camera0 starts on and the others off, so the first ChangeCameraMode moves to Camera1 and
        // the third returns to Camera0.
        view.m_cameras = Children(view.gameObject, "Camera", 3, 1);
        Make("ScoreBoard").SetActive(false);
        Make("Chat").SetActive(false);
        Make("Title").AddComponent<Text>();
        var ui = Make("UIIngame").AddComponent<UIIngame>();
        ui.m_listimageTeamswat = Children(ui.gameObject, "ImageSwat", 5, 0);
        ui.m_listimageTeamTerroist = Children(ui.gameObject, "ImageTerroist", 5, 0);
        Fill(ui);
        // These names match objects Fill just made from fields; Find throws if one is absent,
        // which aborts LoadScene before any object wakes.
        foreach (string hidden in new[] { "m_ChooseteamOffline", "m_chooseTeampvp", "m_PanelExit", "m_PanelExitEndGame",
            "m_imageheadshoot", "m_imageRip", "m_txtstutus", "m_tip2team1", "m_tip2team2", "m_tip3team1", "m_tip3team2" })
            Find(hidden).SetActive(false);
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.parent = parent == null ? null : parent.transform;
        return go;
    }

    static List<GameObject> Children(GameObject parent, string name, int count, int active)
    {
        // Objects are named name0, name1 and so on, and only the first active ones start on:
        // Children(p, "Camera", 3, 1) gives Camera0 on, Camera1 and Camera2 off.
        return Enumerable.Range(0, count).Select(i =>
        {
            GameObject go = Make(name + i, parent);
            go.SetActive(i < active);
            return go;
        }).ToList();
    }

    // The rest of the inspector: each empty field gets a child object of its type named after it.
    static void Fill(MonoBehaviour behaviour)
    {
        // GetFields with these flags misses private fields declared on base classes, so those are
        // never filled.
        foreach (FieldInfo f in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            Type t = f.FieldType;
            // As the inspector would, it fills only public fields and private ones marked
            // SerializeField, and leaves anything already set.
            if (f.GetValue(behaviour) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField)))) continue;
            // Lists start empty, GameObject and Transform fields get a bare child, and fields of
            // other types such as int or string keep their defaults.
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(behaviour, Activator.CreateInstance(t));
            else if (t == typeof(GameObject)) f.SetValue(behaviour, Make(f.Name, behaviour.gameObject));
            else if (t == typeof(Transform)) f.SetValue(behaviour, Make(f.Name, behaviour.gameObject).transform);
            else if (typeof(Component).IsAssignableFrom(t))
            {
                Component c = Make(f.Name, behaviour.gameObject).AddComponent(t);
                f.SetValue(behaviour, c);
                // A new behaviour is filled in turn, so one call can grow a whole tree of
                // children.
                if (c is MonoBehaviour inner) Fill(inner);
            }
            else if (typeof(Object).IsAssignableFrom(t))
            {
                // Assets such as Sprite or AudioClip are made bare, named after the field.
                var asset = (Object)Activator.CreateInstance(t);
                asset.name = f.Name;
                f.SetValue(behaviour, asset);
            }
        }
    }

    /// <summary>Runs one command; false on quit.</summary>
    public static bool Do(string line)
    {
        // Only type keeps its text whole and only set keeps its value whole: "type InputName Jo
        // Ann" gives type, InputName, Jo Ann. Repeated spaces give empty words.
        string[] w = line.Trim().Split(' ', line.TrimStart().StartsWith("type ") ? 3 : line.TrimStart().StartsWith("set ") ? 4 : int.MaxValue);
        try
        {
            switch (w[0])
            {
                case "type": Find(w[1]).GetComponent<InputField>().text = w.Length > 2 ? w[2] : ""; break;
                case "click": Click(Find(w[1]), w[2], w.Skip(3).ToArray()); break;
                case "set":
                    // The first component holding a field of that name, public or not, takes the
                    // value, as in set Game m_kill 5.
                    Component c = Find(w[1]).GetComponents<Component>().First(x => Field(x, w[2]) != null);
                    Field(c, w[2]).SetValue(c, Value(w[3], Field(c, w[2]).FieldType));
                    break;
                // Coroutines due within the span resume in time order; seconds are read with a
                // dot, as in wait 0.5.
                case "wait": Time.Advance(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                // online makes the room as master and join enters one made by another player; the
                // next word is the mode, as in online PVBOT.
                case "online": case "join": Online(w[1], w[0] == "online"); break;
                case "enter": PhotonNetwork.OtherEnters(w[1]); break;
                case "leave": PhotonNetwork.OtherLeaves(w[1]); break;
                case "quit": return false;
                case "": break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e)
        {
            // Any failure, from a missing object to an exception in a handler, is printed and the
            // loop goes on.
            Console.WriteLine("error: " + e.Message);
        }
        return true;
    }

    /// <summary>An object by its name or by the text it shows, inactive ones too.</summary>
    public static GameObject Find(string name)
    {
        GameObject[] all = Resources.FindObjectsOfTypeAll<GameObject>();
        // A name match wins over a text match, and among several the object made first wins; kept
        // managers and inactive objects count too.
        return all.FirstOrDefault(g => g.name == name) ?? all.FirstOrDefault(g => g.GetComponent<Text>()?.text == name)
            ?? throw new ArgumentException("no object " + name);
    }

    // A click goes to the first handler of that name on the object or, as in Unity's UI, its parents.
    static void Click(GameObject go, string method, string[] args)
    {
        // The object itself is tried before its components, and inactive objects and disabled
        // behaviours still take the click.
        for (; go != null; go = go.transform.parent?.gameObject)
            foreach (object target in go.GetComponents<Component>().Prepend<object>(go))
            {
                // Any public method, inherited or static, matches on name and argument count
                // alone, so click Camera2 ChangeCameraMode reaches ObsCamera on the parent.
                MethodInfo m = target.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
                if (m == null) continue;
                ParameterInfo[] p = m.GetParameters();
                // DoNotWrapExceptions lets a handler's own exception message reach the error line
                // in Do.
                m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args.Select((a, i) => Value(a, p[i].ParameterType)).ToArray(), null);
                return;
            }
        throw new ArgumentException("no handler " + method);
    }

    static FieldInfo Field(Component c, string name)
    {
        return c.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
    }

    /// <summary>
    /// Object parameters are looked up with Find; anything else goes through Convert, so "1" gives
    /// int 1 and "true" gives bool true.
    /// </summary>
    static object Value(string text, Type type)
    {
        if (type == typeof(GameObject)) return Find(text);
        if (typeof(Component).IsAssignableFrom(type)) return Find(text).GetComponent(type);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // Stands in for the online lobby and the Photon server: a room with mode C0, made by the
    // player as master, or by another player and joined.
    static void Online(string mode, bool master)
    {
        ManagerCorevalue core = ManagerCorevalue.Instance;
        PhotonNetwork.offlineMode = core.m_isplayOffline = false;
        // Bots play only for a master in PVBOT mode; a joiner never gets bot play.
        core.m_isplayBot = master && mode == "PVBOT";
        // The team counts go in as the string "0", and any earlier room is replaced when this one
        // opens.
        var options = new RoomOptions { MaxPlayers = 10, customRoomProperties = new Hashtable { { "C0", mode }, { "CountSWAT", "0" }, { "CountTerrost", "0" } } };
        ServerOptions.m_namescene = "Game";
        if (master)
        {
            ServerOptions.CreateRoom("Online room", options);
            return;
        }
        // A host player opens the room as master, then the local player joins under the saved
        // name, so isMasterClient stays false.
        PhotonNetwork.OpenRoom(new PhotonPlayer("Host"), "Online room", options);
        PhotonNetwork.playerName = PlayerPrefs.GetString("NamePlayer");
        PhotonNetwork.JoinRoom("Online room");
        PhotonNetwork.LoadLevel("Game");
    }

    // Each active object with what it shows: "text", [input], <sprite>, and behaviours switched off.
    static void Show()
    {
        // Only roots start the walk, kept managers included; an inactive root hides its whole
        // subtree.
        foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>().Where(g => g.transform.parent == null)) Show(go, "");
        Room room = PhotonNetwork.room;
        // The room line appears only while the local player is in the room; each player shows with
        // a team such as none or red.
        if (room != null)
            Console.WriteLine("room " + room.name + ": " + string.Join(" ", room.customProperties.Select(p => p.Key + "=" + p.Value))
                + "; players: " + string.Join(", ", PhotonNetwork.playerList.Select(p => p.name + " (" + p.GetTeam() + ")")));
    }

    static void Show(GameObject go, string indent)
    {
        if (!go.activeSelf) return;
        Text text = go.GetComponent<Text>();
        InputField input = go.GetComponent<InputField>();
        Image image = go.GetComponent<Image>();
        // A Text showing Ann prints NamePlayer "Ann"; an all-zero colour, the default here, is
        // left out.
        Console.WriteLine(indent + go.name
            + (text == null ? "" : " \"" + text.text + "\"" + (text.color.Equals(default(Color)) ? "" : " " + text.color))
            + (input == null ? "" : " [" + input.text + "]")
            + (image?.sprite == null ? "" : " <" + image.sprite.name + ">")
            + string.Concat(go.GetComponents<Behaviour>().Where(b => !b.enabled).Select(b => " (" + b.GetType().Name + " off)")));
        for (int i = 0; i < go.transform.childCount; i++) Show(go.transform.GetChild(i).gameObject, indent + "  ");
    }
}
