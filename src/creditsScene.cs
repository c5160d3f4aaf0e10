/*
 * Shows credit text and the rcText image as labels, plus a wide button that returns to the main
 * menu.
 */
using UnityEngine;

[System.Serializable]
public class creditsScene : MonoBehaviour
{
    public Texture rcText;
    public void OnGUI()
    {
        GUI.Label(new Rect(200, 150, 200, 100), "Created by Pat Example Group");
        GUI.Label(new Rect(190, 200, 200, 100), "Music from nes snes sprites");
        // GUI.Label also takes a Texture, so the image fills a 200 by 200 rect.
        GUI.Label(new Rect(190, 250, 200, 200), rcText);

        if (GUI.Button(new Rect(50, 50, 450, 50), "Main Menu"))
        {
            Application.LoadLevel("MainMenu");
        }
    }
}
