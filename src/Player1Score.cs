/*
 * Each frame, copies the shared static player1Score into this object's GUIText.
 */
using UnityEngine;

[System.Serializable]
public class Player1Score : MonoBehaviour
{
    public void Update()
    {
        guiText.text = ballControls.player1Score.ToString();
    }
}
