/*
 * Moves the paddle sideways, g toward +x and f toward -x, at paddleSpeed units per second, then
 * clamps x to between xMin and xMax.
 */
using UnityEngine;

[System.Serializable]
public class Player3PaddleControls : MonoBehaviour
{
    public float paddleSpeed = 8f;
    public float changeBallSpeed;
    public float xMax = 4f;
    public float xMin = -4f;
    public void Update()
    {
        if (Input.GetKey("g"))
        {
            transform.Translate(paddleSpeed * Time.deltaTime, 0, 0);
        }

        if (Input.GetKey("f"))
        {
            transform.Translate(-paddleSpeed * Time.deltaTime, 0, 0);
        }

        // Holding both keys cancels out. The clamp runs every frame.
        var v = transform.position;
        v.x = Mathf.Clamp(transform.position.x, xMin, xMax);
        transform.position = v;
    }
}
