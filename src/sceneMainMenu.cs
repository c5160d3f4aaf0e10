/*
 * Plays sceneMusic on load. Each GUI pass draws buttons that load the one- to four-player game
 * scenes, the controls or credits scenes, or quit the application.
 */
using UnityEngine;

[System.Serializable]
public class sceneMainMenu : MonoBehaviour
{
    public Font MenuFont;
    public AudioClip sceneMusic;

    public void Start()
    {
        audio.clip = sceneMusic;
        audio.Play();
    }

    public void OnGUI()
    {
        // Every rect below is an offset inside an 800 by 600 group centred on the screen. On a
        // 1920 by 1080 screen the group's corner is at (560, 240), so the 1 Player button sits at
        // (735, 470).
        GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 300, 800, 600));
        // GUI.skin is shared, so MenuFont applies to every control drawn after this line in the
        // pass.
        GUI.skin.font = MenuFont;
        if (GUI.Button(new Rect(175, 230, 225, 50), "1 Player"))
        {
            Application.LoadLevel("1PlayerGame");
        }

        if (GUI.Button(new Rect(175, 285, 225, 50), "2 Player"))
        {
            Application.LoadLevel("2PlayerGame");
        }

        if (GUI.Button(new Rect(400, 230, 225, 50), "3 Player"))
        {
            Application.LoadLevel("3PlayerGame");
        }

        if (GUI.Button(new Rect(400, 285, 225, 50), "4 Player"))
        {
            Application.LoadLevel("4PlayerGame");
        }

        if (GUI.Button(new Rect(175, 340, 450, 50), "Controls"))
        {
            Application.LoadLevel("Controls");
        }

        if (GUI.Button(new Rect(175, 395, 450, 50), "Credits"))
        {
            Application.LoadLevel("Credits");
        }

        if (GUI.Button(new Rect(175, 450, 450, 50), "Quit"))
        {
            Application.Quit();
        }

        GUI.Label(new Rect(350, 505, 450, 50), "Created by Pat Example");
        GUI.EndGroup();
    }
}
