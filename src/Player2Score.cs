/*
 * Each frame, copies the shared static player2Score into this object's GUIText.
 */
using UnityEngine;

[System.Serializable]
public class Player2Score : MonoBehaviour
{
    public void Update()
    {
        guiText.text = ballControls.player2Score.ToString();
    }
}
