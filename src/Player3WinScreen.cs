/*
 * Plays winMusic once on load. Each GUI pass draws five buttons: replay the three-player scene, go
 * to the main menu, open credits, open a web page through the rcText image button, or quit.
 */
using UnityEngine;

[System.Serializable]
public class Player3WinScreen : MonoBehaviour
{
    public Texture rcText;
    public AudioClip winMusic;

    public void Start()
    {
        audio.clip = winMusic;
        audio.Play();
    }
    public void OnGUI()
    {
        // GUI.Button returns true only on the click's frame, so each action runs once per click.
        if (GUI.Button(new Rect(75, 150, 100, 100), "Play Again?"))
        {
            Application.LoadLevel("3PlayerGame");
        }

        if (GUI.Button(new Rect(75, 260, 100, 100), "Main Menu"))
        {
            Application.LoadLevel("MainMenu");
        }

        if (GUI.Button(new Rect(375, 150, 100, 100), "Credits"))
        {
            Application.LoadLevel("Credits");
        }

        if (GUI.Button(new Rect(375, 260, 100, 100), rcText))
        {
            Application.OpenURL("https://studio.example/games");
        }

        if (GUI.Button(new Rect(50, 370, 450, 75), "Quit"))
        {
            Application.Quit();
        }
    }
}
