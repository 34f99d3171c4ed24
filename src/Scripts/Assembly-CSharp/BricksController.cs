/*
 * Gives each brick a hit count and handles every collision on it by playing the shared hit sound.
 * A triple brick steps down to double and a double to single, each with a sprite change. The last
 * hit releases the brick's attached power-up by moving it here and giving it gravity, destroys the
 * brick and reports the break to GameManager.incrementScore.
 */
using System;
using UnityEngine;

public class BricksController : MonoBehaviour
{
    private GameManager gameManager;

    public FallingObjects fallingObject;

    public bool isDouble;

    public bool isTriple;

    public Sprite secondImage;

    public Sprite thirdImage;

    public SpriteRenderer spriteRender;

    private void Start()
    {
        this.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
        this.spriteRender = base.GetComponent<SpriteRenderer>();
    }

    private void OnCollisionEnter2D(Collision2D other)
    {
        this.gameManager.audioSource.Play();
        // A brick with isTriple set takes three hits and one with only isDouble takes two. Each
        // sprite swap happens only if that image is assigned.
        if (this.isTriple)
        {
            this.isTriple = false;
            this.isDouble = true;
            if (this.thirdImage != null)
            {
                this.spriteRender.sprite = this.thirdImage;
            }
        }
        else if (this.isDouble)
        {
            this.isDouble = false;
            if (this.secondImage != null)
            {
                this.spriteRender.sprite = this.secondImage;
            }
        }
        else
        {
            if (this.fallingObject != null)
            {
                this.fallingObject.transform.position = base.transform.position;
                this.fallingObject.GetComponent<Rigidbody2D>().gravityScale = 0.3f;
            }
            UnityEngine.Object.Destroy(base.gameObject);
            this.gameManager.incrementScore();
        }
    }
}
