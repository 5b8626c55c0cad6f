using UnityEngine;

/// <summary>
/// On the main menu's "Main Camera": admobController sends ForanLevelLoad here to load the level.
/// </summary>
public class mainMenu : MonoBehaviour {
    public void ForanLevelLoad()
    {
        Application.LoadLevel(1);
    }
}
