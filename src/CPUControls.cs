/*
 * Each frame, moves this paddle up or down toward the ball's height at paddleSpeed units per
 * second, then clamps its height to between yMin and yMax. When tooFar is true, the paddle stops
 * chasing but is still clamped.
 */
using UnityEngine;

[System.Serializable]
public class CPUControls : MonoBehaviour
{
    public float paddleSpeed = 8f;
    public float yMax = 4f;
    public float yMin = -4f;
    public Transform ball;
    public bool tooFar = false;
    public void Update()
    {
        if (ball.position.y > transform.position.y && tooFar == false)
        {
            transform.Translate(0, paddleSpeed * Time.deltaTime, 0);
        }

        if (ball.position.y < transform.position.y && tooFar == false)
        {
            transform.Translate(0, -paddleSpeed * Time.deltaTime, 0);
        }

        var v = transform.position;
        // The clamp runs after both moves, so a long frame that overshoots the range is pulled
        // back.
        v.y = Mathf.Clamp(transform.position.y, yMin, yMax);
        transform.position = v;
    }
}
