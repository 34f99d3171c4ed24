/*
 * Moves the paddle sideways under a dragging finger and shapes the ball's bounce. Update follows
 * the first touch along a fixed row, with side limits set by the current width, which power-ups
 * change through localScale. On each ball hit during play, the vertical speed gets a small push
 * and the horizontal speed is set from where the ball landed. BallController calls
 * setIntialPosition after a lost life.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class PaddleContoller : MonoBehaviour
{
    public float moveSpeed;

    private Vector3 paddlePosition;

    /// <summary>
    /// Start and reset position, whose y is also the fixed row every drag keeps.
    /// </summary>
    private Vector3 paddleInitialPosition = new Vector3(0f, -3.5f, 0f);

    private GameManager gameManager;

    public AudioSource audioSource;

    public float ballVelocity;

    public float ballSpeedUpValue = 0.5f;

    private void Start()
    {
        this.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
        this.audioSource = base.GetComponent<AudioSource>();
        this.paddlePosition = this.paddleInitialPosition;
        base.transform.position = this.paddlePosition;
    }

    private void Update()
    {
        // Input is ignored until a ball is launched and while the game is paused.
        if (Input.touchCount > 0 && this.gameManager.isGameRunning && !this.gameManager.paused)
        {
            // Touches over UI, or while a UI element is selected, do not move the paddle, so
            // pressing the pause button leaves it in place.
            if (EventSystem.current.IsPointerOverGameObject() || EventSystem.current.currentSelectedGameObject != null)
            {
                return;
            }
            Touch touch = Input.GetTouch(0);
            // Only drag movement repositions the paddle, so a tap alone does not make it jump to
            // the finger.
            if (touch.phase == TouchPhase.Moved)
            {
                Vector3 touchPoint = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 10f));
                // Wider scales get tighter limits. Example: at scale 0.4, a touch at x = 3 puts
                // the paddle at 1.9.
                if (Mathf.Approximately(base.transform.localScale.x, 0.2f))
                {
                    this.paddlePosition = new Vector3(Mathf.Clamp(touchPoint.x, -2.4f, 2.4f), this.paddleInitialPosition.y, 0f);
                }
                else if (Mathf.Approximately(base.transform.localScale.x, 0.3f))
                {
                    this.paddlePosition = new Vector3(Mathf.Clamp(touchPoint.x, -2.1f, 2.1f), this.paddleInitialPosition.y, 0f);
                }
                else if (Mathf.Approximately(base.transform.localScale.x, 0.4f))
                {
                    this.paddlePosition = new Vector3(Mathf.Clamp(touchPoint.x, -1.9f, 1.9f), this.paddleInitialPosition.y, 0f);
                }
                else if (Mathf.Approximately(base.transform.localScale.x, 0.5f))
                {
                    this.paddlePosition = new Vector3(Mathf.Clamp(touchPoint.x, -1.6f, 1.6f), this.paddleInitialPosition.y, 0f);
                }
                else
                {
                    this.paddlePosition = new Vector3(Mathf.Clamp(touchPoint.x, -2.1f, 2.1f), this.paddleInitialPosition.y, 0f);
                }
                base.transform.position = this.paddlePosition;
            }
        }
    }

    /// <summary>
    /// Moves only the transform, and paddlePosition is recomputed on the next drag.
    /// </summary>
    public void setIntialPosition()
    {
        base.transform.position = this.paddleInitialPosition;
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Ball" && this.gameManager.isGameRunning)
        {
            // Adds ballSpeedUpValue to the vertical speed in the direction it already has whenever
            // y is below 5, and any negative y qualifies. Example: 3 becomes 3.5 and -4 becomes
            // -4.5, while 6 is left alone.
            if (other.rigidbody.velocity.y < 5f)
            {
                if (other.rigidbody.velocity.y < 0f)
                {
                    other.rigidbody.velocity = new Vector2(other.rigidbody.velocity.x, other.rigidbody.velocity.y - this.ballSpeedUpValue);
                }
                else
                {
                    other.rigidbody.velocity = new Vector2(other.rigidbody.velocity.x, other.rigidbody.velocity.y + this.ballSpeedUpValue);
                }
            }
            this.ballVelocity = other.rigidbody.velocity.y;
            foreach (ContactPoint2D contactPoint2D in other.contacts)
            {
                // Only contacts on this paddle's BoxCollider2D set the sideways speed.
                if (contactPoint2D.otherCollider == base.GetComponent<BoxCollider2D>())
                {
                    // The offset from the paddle centre, in world units, is bucketed in 0.1 steps
                    // to an x speed between 1.5 and 3 with the offset's sign. Example: 0.35 gives
                    // 2.4, -0.05 gives -1.5, and anything past 0.5 gives 3.
                    float offset = contactPoint2D.point.x - base.transform.position.x;
                    float velocityX = contactPoint2D.rigidbody.velocity.x;
                    if (offset < 0f)
                    {
                        if (offset < -0.5)
                        {
                            velocityX = -3f;
                        }
                        else if (offset < -0.4)
                        {
                            velocityX = -2.7f;
                        }
                        else if (offset < -0.3)
                        {
                            velocityX = -2.4f;
                        }
                        else if (offset < -0.2)
                        {
                            velocityX = -2f;
                        }
                        else if (offset < -0.1)
                        {
                            velocityX = -1.7f;
                        }
                        else
                        {
                            velocityX = -1.5f;
                        }
                    }
                    else if (offset > 0f)
                    {
                        if (offset > 0.5)
                        {
                            velocityX = 3f;
                        }
                        else if (offset > 0.4)
                        {
                            velocityX = 2.7f;
                        }
                        else if (offset > 0.3)
                        {
                            velocityX = 2.4f;
                        }
                        else if (offset > 0.2)
                        {
                            velocityX = 2f;
                        }
                        else if (offset > 0.1)
                        {
                            velocityX = 1.7f;
                        }
                        else
                        {
                            velocityX = 1.5f;
                        }
                    }
                    else
                    {
                        // A hit at the exact centre sends the ball right.
                        velocityX = 1.5f;
                    }
                    contactPoint2D.rigidbody.velocity = new Vector2(velocityX, contactPoint2D.rigidbody.velocity.y);
                }
            }
        }
    }
}
