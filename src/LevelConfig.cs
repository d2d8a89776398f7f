using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DataLevelExp
{
    public float m_expNeed;
}

/// <summary>
/// The exp table: row N holds the exp that player level N needs.
/// </summary>
public class LevelConfig : MonoBehaviour
{
    public static LevelConfig Instance;
    public List<DataLevelExp> m_listdatalevel;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
}
