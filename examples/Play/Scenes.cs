using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's scenes in their plainest form, built by the host as Unity would load them (no scene files are
// written here): only the objects that the scripts look up, the way the scripts join them; art is a blank Sprite.
public static class Scenes
{
    public static void Preloader()
    {
        GameManager gameManager = Scenes.Manager();
        new GameObject("AdManager").AddComponent<AdManager>();
        new GameObject("PreLoader").AddComponent<PreLoader>().gameManager = gameManager;
    }

    // Builds the scene that the game asked for last, if any: home "Start", "Stages", "Levels", a level by its
    // build index, or a result screen ("LevelCompleted", "LevelFail", "GameCompleted").
    public static void LoadRequested()
    {
        object scene = SceneManager.requested;
        SceneManager.requested = null;
        if (scene is int)
        {
            Scenes.Level();
        }
        else if (scene is "Start" || scene is "Stages")
        {
            Scenes.Manager();
            new GameObject("ShareAndRate").AddComponent<ShareAndRate>();
        }
        else if (scene is "Levels")
        {
            Scenes.Manager();
            LevelManager levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
            levelManager.lockImage = new Sprite();
            levelManager.unlockImage = new Sprite();
            for (int level = 1; level <= 10; level++)
            {
                Button button = Scenes.Button(level.ToString());
                button.gameObject.AddComponent<LevelButton>().lockUnlockImage = button.image;
            }
        }
        else if (scene is string)
        {
            Scenes.Manager();
            new GameObject("FinalScore").AddComponent<FinalScore>().yourScoreText = Scenes.Text("YourScore");
        }
    }

    // A level: camera, event system, HUD, GameManager, three bricks (the first drops a "Paddle+" power-up,
    // the second is double), the paddle with the ball on it, and the kill zone below.
    public static void Level()
    {
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0f, 0f, -10f);
        new GameObject("EventSystem").AddComponent<EventSystem>();
        UpdateText hud = new GameObject("HUD").AddComponent<UpdateText>();
        hud.scoreText = Scenes.Text("Score");
        hud.stageText = Scenes.Text("Stage");
        hud.levelText = Scenes.Text("Level");
        hud.lifeIndicator = new GameObject("Lifes");
        for (int i = 0; i < 5; i++)
        {
            GameObject icon = new GameObject("Life");
            icon.SetActive(false);
            icon.transform.SetParent(hud.lifeIndicator.transform);
        }
        hud.playPauseButton = Scenes.Button("PlayPause");
        GameManager gameManager = Scenes.Manager();
        gameManager.pauseImage = new Sprite();
        gameManager.playImage = new Sprite();
        gameManager.bricksParent = new GameObject("Bricks").transform;
        GameObject powerUp = new GameObject("PowerUp") { tag = "Paddle+" };
        powerUp.AddComponent<Rigidbody2D>().gravityScale = 0f;
        for (int i = 0; i < 3; i++)
        {
            GameObject brick = new GameObject("Brick");
            brick.AddComponent<SpriteRenderer>().sprite = new Sprite();
            brick.AddComponent<BoxCollider2D>();
            BricksController bricksController = brick.AddComponent<BricksController>();
            bricksController.fallingObject = i == 0 ? powerUp.AddComponent<FallingObjects>() : null;
            bricksController.isDouble = i == 1;
            bricksController.secondImage = new Sprite();
            bricksController.thirdImage = new Sprite();
            brick.transform.position = new Vector3(i - 1f, 2f, 0f);
            brick.transform.SetParent(gameManager.bricksParent);
        }
        GameObject paddle = new GameObject("Paddle") { tag = "Paddle" };
        paddle.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        paddle.AddComponent<BoxCollider2D>();
        paddle.AddComponent<AudioSource>();
        paddle.AddComponent<PaddleContoller>();
        GameObject ball = new GameObject("Ball") { tag = "Ball" };
        ball.transform.position = new Vector3(0f, -3.2f, 0f);
        ball.transform.SetParent(paddle.transform);
        Rigidbody2D body = ball.AddComponent<Rigidbody2D>();
        body.isKinematic = true;
        body.gravityScale = 0f;
        BallController ballController = ball.AddComponent<BallController>();
        ballController.countDownTime = 4f;
        ballController.moveSpeed = 150f;
        new GameObject("KillZone") { tag = "Kill" }.AddComponent<BoxCollider2D>();
    }

    private static GameManager Manager()
    {
        GameObject gameObject = new GameObject("GameManager");
        gameObject.AddComponent<AudioSource>();
        GameManager gameManager = gameObject.AddComponent<GameManager>();
        gameManager.soundButton = Scenes.Button("Sound");
        gameManager.speakerOn = new Sprite();
        gameManager.speakerOff = new Sprite();
        return gameManager;
    }

    private static Button Button(string name)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.AddComponent<Image>();
        return gameObject.AddComponent<Button>();
    }

    private static Text Text(string name) => new GameObject(name).AddComponent<Text>();
}
