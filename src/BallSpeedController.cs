using System.Collections;
using UnityEngine;

/// <summary>
/// Raises the ball's speed in fixed steps on a timer and drops it back to minBallSpeed whenever
/// ballControls flags a lost round.
/// </summary>
[System.Serializable]
public class BallSpeedController : MonoBehaviour
{
    public float maxAccel = 1f; // The maximum increment the ball can increase in speed
    public bool maxReach = true; // Checks to see if the ball has reached the maximum velocity
    public float minBallSpeed = 1f; // Minimum/starting velocity for the ball
    public float maxBallSpeed = 8f; // Maximum velocity the ball can reach
    public int timeToNextInc = 5; // The amount of time to wait between speed increases
    public float currentBallSpeed = 1f; // The ball's speed when it is in play
    public bool incSpeed = true;
    public void Update()
    {
        var ballControl = (ballControls)GetComponent(typeof(ballControls));
        // incSpeed doubles as a lock: IncreaseSpeed clears it at once, so only one step runs per
        // interval. With the defaults (1 up to 8, step 1, every 5 s) the top speed is reached
        // after 7 steps, about 35 s.
        if (incSpeed)
        {
            if (currentBallSpeed < maxBallSpeed)
            {
                StartCoroutine(IncreaseSpeed());
            }
            // Checked after the step, so a step that does not divide the range evenly can end
            // above maxBallSpeed.
            if (currentBallSpeed >= maxBallSpeed)
            {
                maxReach = true;
                incSpeed = false;
            }
        }
        // Reads and clears the flag ballControls sets, so each reset happens once. An
        // IncreaseSpeed still waiting is stopped, so only the new ramp runs.
        if (ballControl.died)
        {
            currentBallSpeed = minBallSpeed;
            ballControl.died = false;
            StopAllCoroutines();
            incSpeed = true;
        }
    }
    public IEnumerator IncreaseSpeed()
    {
        // Applied before the wait, so the first step happens on the first frame after a reset.
        currentBallSpeed = currentBallSpeed + maxAccel; // ball speed will increase at the rate of maxAccel
        incSpeed = false;
        yield return new WaitForSeconds(timeToNextInc); // waits a set amount of time until it can increase speed again
        incSpeed = true;
    }
}
