/*
 * Drives whole levels through the host's frames and the messages that physics would send, then
 * checks the HUD, paddle, ball, bricks, power-ups and what PlayerPrefs keeps. Each test starts on
 * GameTest's empty engine and reaches a level through Play or Launched. The countdown, touch input
 * and contacts therefore run on the same scene that examples/Play builds.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// The HUD holds five life icons, so six saved lives still show five, while two show two;
    /// LivesShown counts only the leading active icons.
    /// </summary>
    [Theory]
    [InlineData(2, 2)]
    [InlineData(6, 5)]
    public void HudShowsScoreStageLevelAndALifeIconEach(int lifes, int shown)
    {
        PlayerPrefs.SetInt("stage_playing", 2);
        PlayerPrefs.SetInt("score", 5);
        PlayerPrefs.SetInt("life", lifes);
        // The HUD's texts come from the values saved before Play, filled in during the level's
        // first frame that LoadRequested runs.
        GameTest.Play(3);
        UpdateText hud = GameTest.Find<UpdateText>();
        Assert.Equal("5", hud.scoreText.text);
        Assert.Equal("2", hud.stageText.text);
        Assert.Equal("3", hud.levelText.text);
        Assert.Equal(shown, GameTest.LivesShown(hud));
    }

    [Fact]
    public void PlayPauseButtonStopsAndRunsTime()
    {
        GameManager gameManager = GameTest.Play(1);
        UnityEngine.UI.Button button = GameTest.Find<UpdateText>().playPauseButton;
        // Each tap flips Time.timeScale between 0 and 1, showing the play image while paused and
        // the pause image while running.
        button.onClick.Invoke();
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(gameManager.playImage, button.image.sprite);
        button.onClick.Invoke();
        Assert.Equal(1f, Time.timeScale);
        Assert.Same(gameManager.pauseImage, button.image.sprite);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void LeavingAPausedLevelRunsTimeAgain(bool home)
    {
        GameManager gameManager = GameTest.Play(1);
        gameManager.pauseResumeGame(GameTest.Find<UpdateText>().playPauseButton);
        if (home)
        {
            gameManager.loadHomeScene();
        }
        else
        {
            gameManager.loadStagesScene();
        }
        GameTest.LoadRequested();
        GameTest.Find<GameManager>().loadLevel(2);
        GameTest.LoadRequested();
        // The countdown moving from 3 to 2 after one second of frames shows that time runs again
        // in the new level.
        MonoBehaviour.RunFrame(1f);
        Assert.Equal("2", GUI.lastLabel);
    }

    [Fact]
    public void CountdownLaunchesTheBallAndItsSpeedKeepsItsMinimums()
    {
        GameManager gameManager = GameTest.Play(1);
        BallController ball = GameTest.Find<BallController>();
        Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
        // After the first frame of 0.1 s the label reads 3; one more second reads 2, and two more
        // seconds launch the ball.
        Assert.Equal("3", GUI.lastLabel);
        MonoBehaviour.RunFrame(1f);
        Assert.Equal("2", GUI.lastLabel);
        MonoBehaviour.RunFrame(2f);
        // Launching hands the ball to physics: it is no longer kinematic, has no parent and moves
        // at (3, 3).
        Assert.True(ball.isGameStarted && gameManager.isGameRunning);
        Assert.False(body.isKinematic);
        Assert.Null(ball.transform.parent);
        Assert.Equal(new Vector2(3f, 3f), body.velocity);
        // A slow ball is raised to at least 1.5 across and 2.5 up or down, keeping each sign, so
        // (0.5, -1) becomes (1.5, -2.5).
        body.velocity = new Vector2(0.5f, -1f);
        MonoBehaviour.RunFrame(0.1f);
        Assert.Equal(new Vector2(1.5f, -2.5f), body.velocity);
        body.velocity = new Vector2(-0.5f, 1f);
        MonoBehaviour.RunFrame(0.1f);
        Assert.Equal(new Vector2(-1.5f, 2.5f), body.velocity);
    }

    /// <summary>
    /// The paddle's x limit depends on its scale: a touch at 0 stops it at -2.4 at scale 0.2 and at
    /// -1.6 at 0.5, and a touch at 1080 stops it at 2.1 at 0.3 and at 1.9 at 0.4. A touch at 810
    /// lands inside the limit, at 1.40625, and y stays at -3.5.
    /// </summary>
    [Theory]
    [InlineData(0.3f, 810f, 1.40625f)]
    [InlineData(0.2f, 0f, -2.4f)]
    [InlineData(0.3f, 1080f, 2.1f)]
    [InlineData(0.4f, 1080f, 1.9f)]
    [InlineData(0.5f, 0f, -1.6f)]
    [InlineData(1f, 1080f, 2.1f)]
    public void DragMovesThePaddleClampedByItsSize(float scale, float touchX, float paddleX)
    {
        GameTest.Launched();
        Transform paddle = GameTest.Find<PaddleContoller>().transform;
        paddle.localScale = new Vector3(scale, scale, 0f);
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(touchX, 500f) } };
        MonoBehaviour.RunFrame(0.1f);
        Assert.Equal(paddleX, paddle.position.x, 4);
        Assert.Equal(-3.5f, paddle.position.y);
    }

    [Theory]
    [InlineData("paused")]
    [InlineData("not running")]
    [InlineData("over a control")]
    [InlineData("control selected")]
    [InlineData("not moving")]
    public void PaddleStaysWhileTheTouchMustNotMoveIt(string why)
    {
        // Each case breaks one condition that the drag needs; in every case the touch at 1080
        // would otherwise carry the paddle right, away from 0.
        GameManager gameManager = GameTest.Launched();
        gameManager.paused = why == "paused";
        gameManager.isGameRunning = why != "not running";
        EventSystem.current.pointerOverGameObject = why == "over a control";
        EventSystem.current.currentSelectedGameObject = why == "control selected" ? gameManager.soundButton.gameObject : null;
        Input.touches = new[] { new Touch { phase = why == "not moving" ? TouchPhase.Began : TouchPhase.Moved, position = new Vector2(1080f, 500f) } };
        MonoBehaviour.RunFrame(0.1f);
        Assert.Equal(0f, GameTest.Find<PaddleContoller>().transform.position.x);
    }

    /// <summary>
    /// The contact's x is the offset from the paddle's centre, which Launched leaves at 0. Each
    /// band of offsets sets a fixed x speed signed by the side hit, so 0.35 gives 2.4 and -0.35
    /// gives -2.4, and the exact centre gives 1.5. The y speed keeps its sign and is raised to at
    /// least 3.5, so -3 becomes -3.5 while 5 stays 5.
    /// </summary>
    [Theory]
    [InlineData(-0.6f, 3f, -3f, 3.5f)]
    [InlineData(-0.45f, -3f, -2.7f, -3.5f)]
    [InlineData(-0.35f, 5f, -2.4f, 5f)]
    [InlineData(-0.25f, 3f, -2f, 3.5f)]
    [InlineData(-0.15f, 3f, -1.7f, 3.5f)]
    [InlineData(-0.05f, 3f, -1.5f, 3.5f)]
    [InlineData(0f, 3f, 1.5f, 3.5f)]
    [InlineData(0.05f, 3f, 1.5f, 3.5f)]
    [InlineData(0.15f, 3f, 1.7f, 3.5f)]
    [InlineData(0.25f, 3f, 2f, 3.5f)]
    [InlineData(0.35f, 3f, 2.4f, 3.5f)]
    [InlineData(0.45f, 3f, 2.7f, 3.5f)]
    [InlineData(0.6f, 3f, 3f, 3.5f)]
    public void BounceSetsXSpeedByWhereTheBallHitsThePaddle(float offset, float speedY, float newSpeedX, float newSpeedY)
    {
        GameTest.Launched();
        PaddleContoller paddle = GameTest.Find<PaddleContoller>();
        Rigidbody2D body = GameTest.Find<BallController>().GetComponent<Rigidbody2D>();
        body.velocity = new Vector2(0.5f, speedY);
        ContactPoint2D contact = new ContactPoint2D { point = new Vector2(offset, -3.3f), rigidbody = body, otherCollider = paddle.GetComponent<BoxCollider2D>() };
        paddle.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = body.gameObject, rigidbody = body, contacts = new[] { contact } });
        Assert.Equal(new Vector2(newSpeedX, newSpeedY), body.velocity);
    }

    [Fact]
    public void BricksStepDownFromTripleAndASingleOneGoesWithItsPowerUp()
    {
        // Setting isTriple by hand starts the brick one step above how Scenes.Level builds it;
        // each hit swaps the sprite one step down, and the first also plays the manager's sound.
        GameManager gameManager = GameTest.Launched();
        BricksController brick = GameTest.Find<BricksController>();
        brick.isTriple = true;
        GameTest.Hit(brick);
        Assert.True(gameManager.audioSource.isPlaying);
        Assert.True(brick.isDouble && !brick.isTriple);
        Assert.Same(brick.thirdImage, brick.spriteRender.sprite);
        GameTest.Hit(brick);
        Assert.False(brick.isDouble);
        Assert.Same(brick.secondImage, brick.spriteRender.sprite);
        Vector3 position = brick.transform.position;
        GameTest.Hit(brick);
        // The destroyed brick compares equal to null, yet its fields stay readable, so the
        // power-up it dropped is still reachable; that power-up falls from the brick's place at
        // gravity 0.3.
        Assert.True(brick == null);
        Assert.Equal(1, gameManager.scores);
        Assert.Equal("1", GameTest.Find<UpdateText>().scoreText.text);
        Transform powerUp = brick.fallingObject.transform;
        Assert.Equal(position, powerUp.position);
        Assert.Equal(0.3f, powerUp.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void LastBrickCompletesTheLevelAndUnlocksTheNext()
    {
        // Stage 2 has reached level 3, and level 3 starts with 5 points: three bricks make 8,
        // lives stay at 2 and stage-2 moves on to 4.
        PlayerPrefs.SetInt("stage_playing", 2);
        PlayerPrefs.SetInt("stage-2", 3);
        PlayerPrefs.SetInt("score", 5);
        PlayerPrefs.SetInt("life", 2);
        GameTest.Play(3);
        GameTest.ClearBricks();
        Assert.Equal("LevelCompleted", SceneManager.requested);
        Assert.Equal(8, PlayerPrefs.GetInt("score"));
        Assert.Equal(2, PlayerPrefs.GetInt("life"));
        Assert.Equal(4, PlayerPrefs.GetInt("stage-2"));
        GameTest.LoadRequested();
        Assert.Equal("8", GameTest.Find<FinalScore>().yourScoreText.text);
        GameTest.Find<GameManager>().loadNextLevel();
        // Level 3 of stage 2 opened build index 13, so the next level asks for 14.
        Assert.Equal(14, SceneManager.requested);
    }

    [Theory]
    [InlineData(2, "LevelCompleted", 3)]
    [InlineData(4, "GameCompleted", 4)]
    public void LastBrickOfAStagesLastLevelGoesOn(int stage, string scene, int nextStage)
    {
        PlayerPrefs.SetInt("stage_playing", stage);
        PlayerPrefs.SetInt("life", 2);
        GameTest.Play(10);
        GameTest.ClearBricks();
        Assert.Equal(scene, SceneManager.requested);
        Assert.Equal(nextStage, PlayerPrefs.GetInt("stage_playing"));
        Assert.Equal(stage == 4 ? 10 : 1, PlayerPrefs.GetInt("level_playing"));
        Assert.Equal(stage == 4 ? 3 : 2, PlayerPrefs.GetInt("life"));
        Assert.Equal(3, PlayerPrefs.GetInt("final-score"));
    }

    /// <summary>
    /// Each tag acts alone on a launched level: the paddle scale of 0.3 moves by 0.1, the ball
    /// count becomes two or three, the x speed of 3 goes to 4.5 or 1.5, or the shown lives go from
    /// 3 to 4.
    /// </summary>
    [Theory]
    [InlineData("Paddle+", 0.4f, 1, 3f, 3)]
    [InlineData("Paddle-", 0.2f, 1, 3f, 3)]
    [InlineData("DoubleBall", 0.3f, 2, 3f, 3)]
    [InlineData("ThreeBall", 0.3f, 3, 3f, 3)]
    [InlineData("Speed+", 0.3f, 1, 4.5f, 3)]
    [InlineData("Speed-", 0.3f, 1, 1.5f, 3)]
    [InlineData("Life+", 0.3f, 1, 3f, 4)]
    public void CaughtPowerUpActsOnThePaddleBallsOrLives(string tag, float paddleSize, int balls, float speedX, int lives)
    {
        GameManager gameManager = GameTest.Launched();
        PaddleContoller paddle = GameTest.Find<PaddleContoller>();
        FallingObjects powerUp = GameTest.Find<FallingObjects>();
        powerUp.gameObject.tag = tag;
        // The paddle's collider enters the power-up's trigger, as physics would report a catch;
        // the power-up is destroyed and the paddle's sound plays.
        powerUp.gameObject.SendMessage("OnTriggerEnter2D", paddle.GetComponent<BoxCollider2D>());
        Assert.True(powerUp == null && paddle.audioSource.isPlaying);
        Assert.Equal(paddleSize, paddle.transform.localScale.x, 4);
        Assert.Equal(balls, gameManager.ballCount);
        // Counting distinct velocities checks that each extra ball moves differently from the
        // rest, not only that it exists.
        Assert.Equal(balls, UnityEngine.Object.FindObjectsOfType<Rigidbody2D>().Where(body => body.tag == "Ball").Select(body => body.velocity).Distinct().Count());
        Assert.Equal(speedX, GameTest.Find<BallController>().GetComponent<Rigidbody2D>().velocity.x);
        Assert.Equal(lives, GameTest.LivesShown(GameTest.Find<UpdateText>()));
    }

    [Fact]
    public void PowerUpIsNotCaughtWhileTheGameWaitsAndTheKillZoneTakesIt()
    {
        // With isGameRunning false the paddle's trigger leaves the power-up in place; the kill
        // zone's trigger still removes it, and the paddle keeps its scale of 0.3.
        GameTest.Launched().isGameRunning = false;
        PaddleContoller paddle = GameTest.Find<PaddleContoller>();
        FallingObjects powerUp = GameTest.Find<FallingObjects>();
        powerUp.gameObject.SendMessage("OnTriggerEnter2D", paddle.GetComponent<BoxCollider2D>());
        Assert.True(powerUp != null);
        powerUp.gameObject.SendMessage("OnTriggerEnter2D", GameTest.KillZone());
        Assert.True(powerUp == null);
        Assert.Equal(0.3f, paddle.transform.localScale.x);
    }

    [Fact]
    public void LostBallsCostAnExtraBallThenALifeThenTheLevel()
    {
        GameManager gameManager = GameTest.Launched();
        BallController ball = GameTest.Find<BallController>();
        // An extra ball lost to the kill zone only lowers the ball count from 2 to 1 and costs no
        // life.
        ball.DuplicateBall(1);
        MonoBehaviour.RunFrame(0.1f);
        BallController extra = UnityEngine.Object.FindObjectsOfType<BallController>().Last();
        extra.gameObject.SendMessage("OnTriggerEnter2D", GameTest.KillZone());
        Assert.True(extra == null);
        Assert.Equal(1, gameManager.ballCount);
        Assert.Equal(3, gameManager.lifes);
        Transform paddle = GameTest.Find<PaddleContoller>().transform;
        // After the lost life the ball is parented to the paddle at x 1, where the paddle stood,
        // while the paddle itself is back at 0. The countdown then shows 3 again.
        paddle.position = new Vector3(1f, -3.5f, 0f);
        ball.gameObject.SendMessage("OnTriggerEnter2D", GameTest.KillZone());
        Assert.Equal(2, GameTest.LivesShown(GameTest.Find<UpdateText>()));
        Assert.False(ball.isGameStarted || gameManager.isGameRunning);
        Assert.Equal(new Vector2(0f, 0f), ball.GetComponent<Rigidbody2D>().velocity);
        Assert.Same(paddle, ball.transform.parent);
        Assert.Equal(1f, ball.transform.position.x);
        Assert.Equal(-3.2f, ball.transform.position.y, 4);
        Assert.Equal(new Vector3(0f, -3.5f, 0f), paddle.position);
        MonoBehaviour.RunFrame(0.1f);
        Assert.Equal("3", GUI.lastLabel);
        // With one life left and 4 points, the next lost ball fails the level: an interstitial
        // shows, and the score resets to 0 and lives to 3, while the result screen still shows 4.
        gameManager.scores = 4;
        gameManager.lifes = 1;
        int shown = admob.Admob.Instance().interstitialsShown;
        ball.gameObject.SendMessage("OnTriggerEnter2D", GameTest.KillZone());
        Assert.Equal("LevelFail", SceneManager.requested);
        Assert.Equal(shown + 1, admob.Admob.Instance().interstitialsShown);
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        Assert.Equal(3, PlayerPrefs.GetInt("life"));
        GameTest.LoadRequested();
        Assert.Equal("4", GameTest.Find<FinalScore>().yourScoreText.text);
        // Replay asks for build index 1 again.
        GameTest.Find<GameManager>().replayLevel();
        Assert.Equal(1, SceneManager.requested);
    }
}
