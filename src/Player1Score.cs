using UnityEngine;

[System.Serializable]
public class Player1Score : MonoBehaviour
{
    public void Update()
    {
        var ballControl = (ballControls)GetComponent(typeof(ballControls));
        // The scores are static, so every instance shows the same shared value.
        guiText.text = ballControls.player1Score.ToString();
    }
}
