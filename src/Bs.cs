using UnityEngine;

/// <summary>
/// Shortcuts to the scene's single game objects.
/// </summary>
public static class Bs
{
    public static TeamSelectGui _TeamSelectGui { get { return Object.FindObjectOfType<TeamSelectGui>(); } }
    public static ObsCamera _ObsCamera { get { return Object.FindObjectOfType<ObsCamera>(); } }
    public static Game _Game { get { return Object.FindObjectOfType<Game>(); } }
}
