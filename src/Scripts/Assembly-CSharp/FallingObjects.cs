/*
 * Handles a power-up dropped by a broken brick. When it touches the paddle during play, it applies
 * the effect named by its own tag, plays the paddle's sound and destroys itself. The kill zone
 * destroys it unused. Effects go through the paddle's scale, BallController's duplicate and speed
 * methods, and GameManager.addLife.
 */
using System;
using UnityEngine;

public class FallingObjects : MonoBehaviour
{
    private PaddleContoller paddle;

    public BallController ball;

    private GameManager gameManager;

    private float enlargeFactor = 0.1f;

    private void Start()
    {
        this.paddle = UnityEngine.Object.FindObjectOfType<PaddleContoller>();
        this.ball = UnityEngine.Object.FindObjectOfType<BallController>();
        this.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // While no ball is in play, a power-up touching the paddle is left alone and keeps
        // falling.
        if (other.tag == "Paddle" && this.gameManager.isGameRunning)
        {
            this.paddle.audioSource.Play();
            // The cached ball may have been destroyed as an extra ball lost to the kill zone, so a
            // live one is looked up again.
            if (this.ball == null)
            {
                this.ball = UnityEngine.Object.FindObjectOfType<BallController>();
            }
            // Scale steps of 0.1 select a row of the width-based clamp table in
            // PaddleContoller.Update. Any scale not listed there uses the ±2.1 range.
            if (base.tag == "Paddle+")
            {
                this.paddle.transform.localScale = new Vector3(this.paddle.transform.localScale.x + this.enlargeFactor, this.paddle.transform.localScale.y + this.enlargeFactor, 0f);
            }
            else if (base.tag == "Paddle-")
            {
                this.paddle.transform.localScale = new Vector3(this.paddle.transform.localScale.x - this.enlargeFactor, this.paddle.transform.localScale.y - this.enlargeFactor, 0f);
            }
            else if (base.tag == "DoubleBall")
            {
                this.ball.DuplicateBall(1);
            }
            else if (base.tag == "ThreeBall")
            {
                this.ball.DuplicateBall(2);
            }
            else if (base.tag == "Speed+")
            {
                this.ball.increaseSpeed();
            }
            else if (base.tag == "Speed-")
            {
                this.ball.reduceSpeed();
            }
            else if (base.tag == "Life+")
            {
                this.gameManager.addLife();
            }
            UnityEngine.Object.Destroy(base.gameObject);
        }
        else if (other.tag == "Kill")
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }
}
