/*
 * Moves the paddle up with w and down with s at paddleSpeed units per second, then clamps its
 * height to between yMin and yMax.
 */
using UnityEngine;

[System.Serializable]
public class Player2PaddleControls : MonoBehaviour
{
    public float paddleSpeed = 8f;
    public float changeBallSpeed;
    public float yMax = 4f;
    public float yMin = -4f;
    public void Update()
    {
        if (Input.GetKey("w"))
        {
            transform.Translate(0, paddleSpeed * Time.deltaTime, 0);
        }

        if (Input.GetKey("s"))
        {
            transform.Translate(0, -paddleSpeed * Time.deltaTime, 0);
        }

        // Holding both keys cancels out. The clamp runs every frame.
        var v = transform.position;
        v.y = Mathf.Clamp(transform.position.y, yMin, yMax);
        transform.position = v;
    }
}
