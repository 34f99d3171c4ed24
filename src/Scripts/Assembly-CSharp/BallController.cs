/*
 * Drives one ball. It waits on the paddle through an on-screen countdown, is launched by physics,
 * and then keeps a minimum speed on each axis. Power-ups reach it through DuplicateBall,
 * reduceSpeed and increaseSpeed. The kill zone either removes an extra ball, costs a life and puts
 * the ball back on the paddle, or fails the level, all through GameManager's shared ballCount,
 * lifes and isGameRunning.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BallController : MonoBehaviour
{
    private Rigidbody2D ball;

    public float moveSpeed;

    private GameManager gameManager;

    public bool isGameStarted;

    private PaddleContoller paddle;

    public float countDownTime;

    private float timeRemaining;

    /// <summary>
    /// Floors for the absolute velocity on each axis, enforced every frame in Update so the ball
    /// cannot settle into a near-flat or near-vertical path.
    /// </summary>
    private float minimumVelocityY = 2.5f;

    private float minimumVelocityX = 1.5f;

    private float speedDecrease = 0.5f;

    private float speedIncrease = 1.5f;

    private GUIStyle guiStyle = new GUIStyle();

    private List<Rigidbody2D> balls = new List<Rigidbody2D>();

    private void Start()
    {
        this.ball = base.GetComponent<Rigidbody2D>();
        this.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
        this.paddle = UnityEngine.Object.FindObjectOfType<PaddleContoller>();
        this.timeRemaining = this.countDownTime;
        this.balls.Add(this.ball);
        // A ball created while others exist is a DuplicateBall copy, which has already raised
        // ballCount. It therefore skips the countdown and keeps the velocity it was given.
        if (this.gameManager.ballCount > 1)
        {
            this.isGameStarted = true;
        }
    }

    private void Update()
    {
        if (!this.isGameStarted)
        {
            this.timeRemaining -= Time.deltaTime;
        }
        if (this.isGameStarted)
        {
            // Each axis below its floor is pushed up to the floor, keeping its sign, and zero
            // counts as positive. Example: (0.4, -1) becomes (1.5, -2.5).
            if (Mathf.Abs(this.ball.velocity.x) < this.minimumVelocityX)
            {
                Debug.Log("x velocity less");
                if (this.ball.velocity.x < 0f)
                {
                    this.ball.velocity = new Vector2(-this.minimumVelocityX, this.ball.velocity.y);
                }
                else
                {
                    this.ball.velocity = new Vector2(this.minimumVelocityX, this.ball.velocity.y);
                }
            }
            if (Mathf.Abs(this.ball.velocity.y) < this.minimumVelocityY)
            {
                if (this.ball.velocity.y < 0f)
                {
                    this.ball.velocity = new Vector2(this.ball.velocity.x, -this.minimumVelocityY);
                }
                else
                {
                    this.ball.velocity = new Vector2(this.ball.velocity.x, this.minimumVelocityY);
                }
            }
        }
    }

    private void OnGUI()
    {
        if (!this.isGameStarted)
        {
            // Update counts the timer down and this draws its whole part, so 2.7 shows as 2. When
            // the value falls to 1 or below, the ball launches and the timer is reset for the next
            // life.
            if (this.timeRemaining > 1f)
            {
                this.guiStyle.fontSize = 200;
                this.guiStyle.fontStyle = FontStyle.Bold;
                this.guiStyle.normal.textColor = Color.white;
                this.guiStyle.alignment = TextAnchor.MiddleCenter;
                GUI.color = Color.white;
                GUI.Label(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300f, 200f), ((int)this.timeRemaining).ToString(), this.guiStyle);
            }
            else
            {
                this.timeRemaining = this.countDownTime;
                this.startBall();
            }
        }
    }

    /// <summary>
    /// Frees the ball from the paddle it rode while waiting, hands it to physics and pushes it
    /// along its local diagonal. Setting isGameRunning enables paddle input, paddle bounce handling
    /// and power-up pickup.
    /// </summary>
    private void startBall()
    {
        this.ball.transform.SetParent(null);
        this.ball.isKinematic = false;
        this.ball.AddRelativeForce(new Vector3(this.moveSpeed, this.moveSpeed, 0f));
        this.isGameStarted = true;
        this.gameManager.isGameRunning = true;
    }

    /// <summary>
    /// The first copy mirrors only the x velocity and later copies mirror both axes. Example: with
    /// velocity (2, 3), DuplicateBall(2) adds balls moving (-2, 3) and (-2, -3), and ballCount
    /// rises by one per copy.
    /// </summary>
    public void DuplicateBall(int numberOfBalls)
    {
        for (int i = 0; i < numberOfBalls; i++)
        {
            Rigidbody2D newBall = UnityEngine.Object.Instantiate<Rigidbody2D>(this.ball, this.ball.transform.position, base.transform.rotation);
            if (i > 0)
            {
                newBall.velocity = new Vector2(-this.ball.velocity.x, -this.ball.velocity.y);
            }
            else
            {
                newBall.velocity = new Vector2(-this.ball.velocity.x, this.ball.velocity.y);
            }
            this.gameManager.ballCount++;
        }
    }

    /// <summary>
    /// Scales every ball in the scene, not just this one. Update's floors then lift small results,
    /// so (2, 4) halves to (1, 2) and is raised to (1.5, 2.5).
    /// </summary>
    public void reduceSpeed()
    {
        foreach (BallController ballController in UnityEngine.Object.FindObjectsOfType<BallController>())
        {
            ballController.ball.velocity = ballController.ball.velocity * this.speedDecrease;
        }
    }

    public void increaseSpeed()
    {
        foreach (BallController ballController in UnityEngine.Object.FindObjectsOfType<BallController>())
        {
            ballController.ball.velocity = ballController.ball.velocity * this.speedIncrease;
        }
    }

    /// <summary>
    /// While other balls remain, this one is simply removed. The last ball costs a life and is
    /// parked 0.3 above the paddle for a new countdown, and with lifes at 1 or less the level fails
    /// instead.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Kill")
        {
            if (this.gameManager.ballCount > 1)
            {
                UnityEngine.Object.Destroy(base.gameObject);
                this.gameManager.ballCount--;
            }
            else if (this.gameManager.lifes > 1)
            {
                this.gameManager.lifes--;
                this.gameManager.updateLifeText();
                this.gameManager.isGameRunning = false;
                this.ball.velocity = new Vector2(0f, 0f);
                this.ball.transform.parent = this.paddle.transform;
                this.ball.transform.position = new Vector2(this.paddle.transform.position.x, this.paddle.transform.position.y + 0.3f);
                this.isGameStarted = false;
                this.paddle.setIntialPosition();
            }
            else
            {
                this.gameManager.levelFail_Complete(false);
            }
        }
    }
}
