/*
 * On load, sets all four static scores to zero and starts sceneMusic. Each frame after that, any
 * player whose score is exactly 10 has a win message printed and that player's win scene loaded.
 */
using UnityEngine;

[System.Serializable]
public class sceneManager : MonoBehaviour
{
    public string playerWon = "no one"; // Variable which displays whoever has won in print();
    public AudioClip sceneMusic;

    public void Start()
    {
        // The scores are static, so they keep their values across scene loads. Without this reset,
        // a new game would start with the previous game's totals.
        ballControls.player1Score = 0;
        ballControls.player2Score = 0;
        ballControls.player3Score = 0;
        ballControls.player4Score = 0;
        audio.clip = sceneMusic;
        audio.Play();
    }

    public void Update()
    {
        // Only a score of exactly 10 counts as a win. Every player at 10 in the same frame gets
        // its own branch, message and LoadLevel call.
        if (ballControls.player1Score == 10 || ballControls.player2Score == 10 || ballControls.player3Score == 10 || ballControls.player4Score == 10)
        {
            // Player 1 win
            if (ballControls.player1Score == 10)
            {
                playerWon = "Player 1 Won!";
                print(playerWon);
                Application.LoadLevel("1WinScreen");
            }
            // Player 2 win
            if (ballControls.player2Score == 10)
            {
                playerWon = "Player 2 Won!";
                print(playerWon);
                Application.LoadLevel("2WinScreen");
            }
            // Player 3 win
            if (ballControls.player3Score == 10)
            {
                playerWon = "Player 3 Won!";
                print(playerWon);
                Application.LoadLevel("3WinScreen");
            }
            // Player 4 win
            if (ballControls.player4Score == 10)
            {
                playerWon = "Player 4 Won!";
                print(playerWon);
                Application.LoadLevel("4WinScreen");
            }
        }
    }
}
