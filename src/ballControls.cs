using UnityEngine;

[System.Serializable]
public class ballControls : MonoBehaviour
{
    public static int player1Score; // Current score of player 1
    public static int player2Score; // Current score of player 2
    public static int player3Score; // Current score of player 3
    public static int player4Score; // Current score of player 4
    /// <summary>
    /// Holds the last paddle that touched the ball and is never cleared on a point, so the next
    /// point goes to the same player unless another paddle hits first. At 0 no one scores.
    /// </summary>
    public int hitWho = 0; // Nonchanging variable that changes when the ball hits a certain paddle
    // Variables for defining game controls
    public bool moveEnabled = true;
    public bool moveDirX = true;
    public bool moveDirY = true;
    public bool ballDirX = true;
    public bool ballDirY = true;
    public float xVelocity = 2.0f;
    public float yVelocity = 2.0f;
    /// <summary>
    /// Not read by any script.
    /// </summary>
    public int yAngle; // The altered angle the ball will bounce after hitting a somewhere other than the center
    public Transform startPos; // Starting position of the ball
    public bool died = false; // Boolean that signifies the round has ended for some reason
    // Sounds
    public AudioClip hitSide; // Sound for when the ball hits a collision box
    public AudioClip point; // Sound for when someone scores

    /// <summary>
    /// Each tag is checked on its own, so one collider tag triggers only its own branch.
    /// </summary>
    public void OnTriggerEnter(Collider other)
    {
        // Paddles 1 and 2 reverse the horizontal direction and paddles 3 and 4 reverse the
        // vertical one, so 1 and 2 are the side paddles and 3 and 4 the top and bottom ones.
        if (other.tag == "paddle1") // These four if commands dictate when the ball hits a paddle once and how it should act
        {
            // Update recomputes the velocity from the direction flags, so this value only moves
            // the ball for a single frame.
            yVelocity = 2;
            ballDirX = !ballDirX;
            hitWho = 1;
            print(hitWho);
            audio.clip = hitSide;
            audio.Play();
        }
        if (other.tag == "paddle2")
        {
            yVelocity = 2;
            ballDirX = !ballDirX;
            hitWho = 2;
            print(hitWho);
            audio.clip = hitSide;
            audio.Play();
        }
        if (other.tag == "paddle3")
        {
            yVelocity = 2;
            ballDirY = !ballDirY;
            hitWho = 3;
            print(hitWho);
            audio.clip = hitSide;
            audio.Play();
        }
        if (other.tag == "paddle4")
        {
            yVelocity = 2;
            ballDirY = !ballDirY;
            hitWho = 4;
            print(hitWho);
            audio.clip = hitSide;
            audio.Play();
        }

        // Walls only reverse the vertical direction, so side walls would not bounce the ball
        // horizontally.
        if (other.tag == "outer_collisionBox") // The four collision boxes
        {
            ballDirY = !ballDirY;
            audio.clip = hitSide;
            audio.Play();
        }
        // Every kill zone scores for the last hitter, whichever side it guards, then returns the
        // ball to startPos and raises died so BallSpeedController restarts the speed ramp.
        if (other.tag == "killZone_L") // The four paddle kill zones
        {
            // Varaibles that set each player's score for each paddle kill
            if (hitWho == 1)
            {
                player1Score++;
            }
            if (hitWho == 2)
            {
                player2Score++;
            }
            if (hitWho == 3)
            {
                player3Score++;
            }
            if (hitWho == 4)
            {
                player4Score++;
            }
            transform.position = startPos.transform.position;
            yVelocity = 5;
            died = true; // This allows the ball to restart its movements
            audio.clip = point;
            audio.Play();
        }
        if (other.tag == "killZone_R")
        {
            // Varaibles that set each player's score for each paddle kill
            if (hitWho == 1)
            {
                player1Score++;
            }
            if (hitWho == 2)
            {
                player2Score++;
            }
            if (hitWho == 3)
            {
                player3Score++;
            }
            if (hitWho == 4)
            {
                player4Score++;
            }
            transform.position = startPos.transform.position;
            yVelocity = 5;
            died = true; // This allows the ball to restart its movements
            audio.clip = point;
            audio.Play();
        }
        // Resets the ball without scoring and without the point sound.
        if (other.tag == "resetBox") // This is for if the ball escapes from the collision box and is still in bounds
        {
            transform.position = startPos.transform.position;
            died = true;
        }
        if (other.tag == "killZone_T")
        {
            // Varaibles that set each player's score for each paddle kill
            if (hitWho == 1)
            {
                player1Score++;
            }
            if (hitWho == 2)
            {
                player2Score++;
            }
            if (hitWho == 3)
            {
                player3Score++;
            }
            if (hitWho == 4)
            {
                player4Score++;
            }
            transform.position = startPos.transform.position;
            yVelocity = 5;
            died = true; // This allows the ball to restart its movements
            audio.clip = point;
            audio.Play();
        }
        if (other.tag == "killZone_B")
        {
            // Varaibles that set each player's score for each paddle kill
            if (hitWho == 1)
            {
                player1Score++;
            }
            if (hitWho == 2)
            {
                player2Score++;
            }
            if (hitWho == 3)
            {
                player3Score++;
            }
            if (hitWho == 4)
            {
                player4Score++;
            }
            transform.position = startPos.transform.position;
            yVelocity = 5;
            died = true; // This allows the ball to restart its movements
            audio.clip = point;
            audio.Play();
        }
    }

    public void Update()
    {
        // Uses the previous frame's velocity, so direction and speed changes take effect one frame
        // later.
        var curSpeedX = xVelocity * Time.deltaTime;
        var curSpeedY = yVelocity * Time.deltaTime;

        var speedController = (BallSpeedController)GetComponent(typeof(BallSpeedController));
        moveDirX = ballDirX;
        moveDirY = ballDirY;
        if (moveEnabled)
        {
            // The direction flags pick the sign for each axis. Both axes use the same magnitude,
            // so the ball always travels on a 45 degree diagonal.
            if (moveDirX && moveDirY) // Dictates velocities of the ball depending on where it're moving to
            {
                xVelocity = speedController.currentBallSpeed;
                yVelocity = speedController.currentBallSpeed;
            }
            if (!moveDirX && moveDirY)
            {
                xVelocity = -speedController.currentBallSpeed;
                yVelocity = speedController.currentBallSpeed;
            }
            if (moveDirX && !moveDirY)
            {
                xVelocity = speedController.currentBallSpeed;
                yVelocity = -speedController.currentBallSpeed;
            }
            if (!moveDirX && !moveDirY)
            {
                xVelocity = -speedController.currentBallSpeed;
                yVelocity = -speedController.currentBallSpeed;
            }
            // Translate moves in local space, so rotating the ball object would change its path.
            transform.Translate(curSpeedX, curSpeedY, 0);
        }
    }
}
