// How the game starts here: this program plays the Unity engine's part on the stand-ins of stubs/. It loads the
// preloader scene, runs frames, builds each scene the game asks for, taps home's play, drags the paddle with a
// touch and reports the contacts that physics would report, until the last brick goes, printing what the game shows.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Preloader();
Frame();
Console.WriteLine("tap play");
UnityEngine.Object.FindObjectOfType<GameManager>().startGame();
Frame();
UpdateText hud = UnityEngine.Object.FindObjectOfType<UpdateText>();
BallController ball = UnityEngine.Object.FindObjectOfType<BallController>();
PaddleContoller paddle = UnityEngine.Object.FindObjectOfType<PaddleContoller>();
Rigidbody2D body = ball.GetComponent<Rigidbody2D>();
Show();
string shown = null;
while (!ball.isGameStarted)
{
    if (GUI.lastLabel != shown)
    {
        shown = GUI.lastLabel;
        Console.WriteLine("countdown " + shown);
    }
    Frame();
}
Console.WriteLine($"ball launched at ({body.velocity.x}, {body.velocity.y})");
Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(900f, 300f) } };
Frame();
Input.touches = new Touch[0];
Console.WriteLine($"paddle dragged to x {paddle.transform.position.x}");
ContactPoint2D contact = new ContactPoint2D { point = new Vector2(paddle.transform.position.x + 0.35f, -3.3f), rigidbody = body, otherCollider = paddle.GetComponent<BoxCollider2D>() };
paddle.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ball.gameObject, rigidbody = body, contacts = new[] { contact } });
Console.WriteLine($"ball bounced off the paddle at ({body.velocity.x}, {body.velocity.y})");
foreach (BricksController brick in UnityEngine.Object.FindObjectsOfType<BricksController>())
{
    while (brick != null)
    {
        Console.WriteLine("ball hits a brick");
        brick.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = ball.gameObject, rigidbody = body });
        Frame();
        Show();
    }
    FallingObjects powerUp = UnityEngine.Object.FindObjectOfType<FallingObjects>();
    if (powerUp != null && powerUp.GetComponent<Rigidbody2D>().gravityScale > 0f)
    {
        powerUp.gameObject.SendMessage("OnTriggerEnter2D", paddle.GetComponent<BoxCollider2D>());
        Console.WriteLine($"power-up {powerUp.tag} caught: paddle size {paddle.transform.localScale.x}");
    }
}
Console.WriteLine("final score " + UnityEngine.Object.FindObjectOfType<FinalScore>().yourScoreText.text);

// One frame of 0.1 s; then the scene that the game asked for, if any, is built.
void Frame()
{
    MonoBehaviour.RunFrame(0.1f);
    if (SceneManager.requested != null)
    {
        Console.WriteLine($"scene {SceneManager.requested}, banner {(admob.Admob.Instance().bannerShown ? "shown" : "hidden")}");
        Scenes.LoadRequested();
        MonoBehaviour.RunFrame(0.1f);
    }
}

void Show()
{
    if (hud != null)
    {
        int lives = Enumerable.Range(0, hud.lifeIndicator.transform.childCount).Count(i => hud.lifeIndicator.transform.GetChild(i).gameObject.activeSelf);
        Console.WriteLine($"score {hud.scoreText.text}, stage {hud.stageText.text}, level {hud.levelText.text}, lives {lives}");
    }
}
