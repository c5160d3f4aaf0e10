using UnityEngine;

[System.Serializable]
public class Player4PaddleControls : MonoBehaviour
{
    public float paddleSpeed = 8f;
    public float changeBallSpeed;
    public float xMax = 4f;
    public float xMin = -4f;
    public void Update()
    {
        // j moves toward -x and k toward +x. Holding both keys cancels out.
        if (Input.GetKey("j"))
        {
            transform.Translate(-paddleSpeed * Time.deltaTime, 0, 0);
        }

        if (Input.GetKey("k"))
        {
            transform.Translate(paddleSpeed * Time.deltaTime, 0, 0);
        }

        // Clamping after moving keeps the paddle within xMin and xMax.
        var v = transform.position;
        v.x = Mathf.Clamp(transform.position.x, xMin, xMax);
        transform.position = v;
    }
}
