/*
 * Lists each player's keys as fixed-position labels and draws a Back button that loads the main
 * menu.
 */
using UnityEngine;

[System.Serializable]
public class controlsScene : MonoBehaviour
{
    public void OnGUI()

    {
        GUI.Label(new Rect(100, 50, 100, 100), "Player 1: ");
        GUI.Label(new Rect(100, 75, 300, 100), "Up - Up Arrow\t\t\tDown - Down Arrow");
        GUI.Label(new Rect(100, 150, 100, 100), "Player 2: ");
        GUI.Label(new Rect(100, 175, 200, 100), "Up - w\t\tDown - s");
        GUI.Label(new Rect(100, 250, 100, 100), "Player 3: ");
        // These labels must match the keys the paddle scripts read: player 3 uses f for -x and g
        // for +x, and player 4 uses j for -x and k for +x.
        GUI.Label(new Rect(100, 275, 300, 100), "Left - f\t\tRight - g");
        GUI.Label(new Rect(100, 350, 100, 100), "Player 4: ");
        GUI.Label(new Rect(100, 375, 200, 100), "Left - j\t\tRight - k");

        if (GUI.Button(new Rect(300, 200, 100, 50), "Back"))
        {
            Application.LoadLevel("MainMenu");
        }

    }
}
