using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The stand-ins' state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty engine: no objects, no saved settings, time running, no touch, no banner.
public abstract class GameTest
{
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
        admob.Admob.Instance().removeAllBanner();
    }
}
