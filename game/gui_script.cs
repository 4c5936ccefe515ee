using UnityEngine;

/// <summary>
/// The level's own state that the creatures share: whether the scene is stopped, the player's
/// health, the kills scored, and whether the player has been killed.
/// </summary>
[System.Serializable]
public class gui_script : MonoBehaviour {

public static bool stopescene;//true while the scene is stopped
public static int HEALTH;//player's health, each attack takes from it
public static int currentscore;//number of creatures killed
public static bool kill;//true once the player is killed
}
