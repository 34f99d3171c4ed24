using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-ins' state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine: no objects, no saved settings, time running, no touch, no banner.
// The scenes are those that examples/Play builds, joined and started the way the game joins them.
public abstract class GameTest
{
    /// <summary>
    /// Engine state is static and outlives a test, so everything the last test left is cleared
    /// before the next one builds its scenes.
    /// </summary>
    protected GameTest()
    {
        foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            UnityEngine.Object.Destroy(gameObject);
        }
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Input.touches = new Touch[0];
        SceneManager.requested = null;
        AdManager.Instance = null;
        // Later tests assert on bannerShown, so a banner left shown would skew them.
        admob.Admob.Instance().removeAllBanner();
    }

    protected static T Find<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    // Builds the scene that the game asked for and runs its first frame.
    protected static void LoadRequested()
    {
        Scenes.LoadRequested();
        MonoBehaviour.RunFrame(0.1f);
    }

    // From the preloader to home "Start": answers home's GameManager.
    protected static GameManager Launch()
    {
        Scenes.Preloader();
        MonoBehaviour.RunFrame(0.1f);
        GameTest.LoadRequested();
        return GameTest.Find<GameManager>();
    }

    // Opens a level of the stage stored in "stage_playing" from home, as the level buttons do.
    protected static GameManager Play(int level)
    {
        GameTest.Launch().loadLevel(level);
        GameTest.LoadRequested();
        return GameTest.Find<GameManager>();
    }

    // Plays a level through its countdown, until the ball leaves the paddle.
    protected static GameManager Launched()
    {
        GameManager gameManager = GameTest.Play(1);
        // The countdown shows "3" at start and launches after three seconds, so four seconds is
        // always past it.
        MonoBehaviour.RunFrame(4f);
        return gameManager;
    }

    protected static void Hit(BricksController brick)
    {
        brick.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
    }

    protected static void ClearBricks()
    {
        foreach (BricksController brick in UnityEngine.Object.FindObjectsOfType<BricksController>())
        {
            // The engine's equality makes a destroyed brick compare equal to null, which ends the
            // loop; a triple brick takes three hits.
            while (brick != null)
            {
                GameTest.Hit(brick);
            }
        }
    }

    /// <summary>
    /// Single throws unless exactly one box collider is tagged "Kill".
    /// </summary>
    protected static Collider2D KillZone() => UnityEngine.Object.FindObjectsOfType<BoxCollider2D>().Single(collider => collider.tag == "Kill");

    // The life icons shown, from the first on.
    protected static int LivesShown(UpdateText hud)
    {
        Transform icons = hud.lifeIndicator.transform;
        // Counting stops at the first hidden icon, so icons shown after a gap are not counted.
        return Enumerable.Range(0, icons.childCount).TakeWhile(i => icons.GetChild(i).gameObject.activeSelf).Count();
    }
}
