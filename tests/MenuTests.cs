using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void LaunchSetsUpAdsAndGoesHomeWithTheBanner()
    {
        Scenes.Preloader();
        // One short frame is enough for the preloader to set up ads with AdManager's Android ids,
        // load an interstitial, show the banner and ask for home.
        MonoBehaviour.RunFrame(0.02f);
        admob.Admob ads = admob.Admob.Instance();
        Assert.Equal("Start", SceneManager.requested);
        Assert.Equal(AdManager.Instance.androidBannerId, ads.bannerId);
        Assert.Equal(AdManager.Instance.androidVideoId, ads.interstitialId);
        Assert.True(ads.isInterstitialReady());
        Assert.True(ads.bannerShown);
    }

    [Fact]
    public void StagesThenAStageOpenLevelsWithTheBanner()
    {
        GameTest.Launch().loadStagesScene();
        Assert.Equal("Stages", SceneManager.requested);
        // The test removes the banner by hand, so the later assertion shows that loadStage brings
        // it back.
        admob.Admob.Instance().removeAllBanner();
        GameTest.LoadRequested();
        GameTest.Find<GameManager>().loadStage(3);
        Assert.Equal("Levels", SceneManager.requested);
        Assert.Equal(3, PlayerPrefs.GetInt("stage_playing"));
        Assert.True(admob.Admob.Instance().bannerShown);
    }

    [Fact]
    public void LevelsUpToTheStagesReachedLevelAreUnlocked()
    {
        GameTest.Launch().loadStage(2);
        // This value is saved after loadStage but before the Levels scene is built, and the
        // buttons built then use it: levels 1 to 4 become interactable with the unlock image.
        PlayerPrefs.SetInt("stage-2", 4);
        GameTest.LoadRequested();
        LevelManager levelManager = GameTest.Find<LevelManager>();
        foreach (LevelButton levelButton in UnityEngine.Object.FindObjectsOfType<LevelButton>())
        {
            bool unlocked = int.Parse(levelButton.gameObject.name) <= 4;
            Assert.Equal(unlocked, levelButton.GetComponent<Button>().interactable);
            Assert.Same(unlocked ? levelManager.unlockImage : levelManager.lockImage, levelButton.lockUnlockImage.sprite);
        }
    }

    [Fact]
    public void ALevelOpensItsBuildIndexAndHidesTheBanner()
    {
        GameManager home = GameTest.Launch();
        PlayerPrefs.SetInt("stage_playing", 2);
        home.loadLevel(3);
        // Level 3 of stage 2 is build index 13; opening a level saves level_playing and hides the
        // banner.
        Assert.Equal(13, SceneManager.requested);
        Assert.Equal(3, PlayerPrefs.GetInt("level_playing"));
        Assert.False(admob.Admob.Instance().bannerShown);
    }

    [Fact]
    public void NewGameStartsStageOneLevelOneWithNoScoreAndThreeLives()
    {
        GameManager home = GameTest.Launch();
        PlayerPrefs.SetInt("score", 7);
        PlayerPrefs.SetInt("life", 2);
        PlayerPrefs.SetInt("stage_playing", 3);
        // startGame ignores the saved 7 points, 2 lives and stage 3, and asks for build index 1,
        // which starts with score 0 and three lives.
        home.startGame();
        Assert.Equal(1, SceneManager.requested);
        GameTest.LoadRequested();
        UpdateText hud = GameTest.Find<UpdateText>();
        Assert.Equal("0", hud.scoreText.text);
        Assert.Equal("1", hud.stageText.text);
        Assert.Equal(3, GameTest.LivesShown(hud));
    }

    [Fact]
    public void SoundChoiceIsKeptAndRestoredWhenASceneStarts()
    {
        GameManager home = GameTest.Launch();
        // Muting sets the listener's volume to 0 and shows speakerOff. The next scene's manager
        // shows the same choice, and unmuting saves sound as 1.
        home.muteSound(home.soundButton);
        Assert.Equal(0f, AudioListener.volume);
        Assert.Same(home.speakerOff, home.soundButton.image.sprite);
        home.loadStagesScene();
        GameTest.LoadRequested();
        GameManager stages = GameTest.Find<GameManager>();
        Assert.Same(stages.speakerOff, stages.soundButton.image.sprite);
        stages.muteSound(stages.soundButton);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        stages.loadHomeScene();
        GameTest.LoadRequested();
        home = GameTest.Find<GameManager>();
        Assert.Same(home.speakerOn, home.soundButton.image.sprite);
    }

    [Fact]
    public void ShareStartsASendIntentThroughAChooser()
    {
        GameTest.Launch();
        GameTest.Find<ShareAndRate>().OnAndroidTextSharingClick();
        // GetStatic answers the same object for currentActivity each time, so its recorded calls
        // end with startActivity on the chooser.
        AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        (string methodName, object[] args) startActivity = activity.calls.Last();
        Assert.Equal("startActivity", startActivity.methodName);
        AndroidJavaObject chooser = (AndroidJavaObject)startActivity.args[0];
        Assert.Equal("createChooser", chooser.calls[0].methodName);
        Assert.Equal("Share Via", chooser.calls[0].args[1]);
        AndroidJavaObject intent = (AndroidJavaObject)chooser.calls[0].args[0];
        Assert.Equal("android.content.Intent", intent.className);
        string[] calls = intent.calls.Select(call => call.methodName + " " + string.Join(" | ", call.args)).ToArray();
        // Static string fields answer their own names, so the Intent's action and extra keys read
        // as class.FIELD.
        Assert.Equal("setAction android.content.Intent.ACTION_SEND", calls[0]);
        Assert.Equal("setType text/plain", calls[1]);
        Assert.Equal("putExtra android.content.Intent.EXTRA_SUBJECT | Brick Breaker", calls[2]);
        Assert.StartsWith("putExtra android.content.Intent.EXTRA_TEXT | Hey, Let's play together", calls[3]);
    }

    [Fact]
    public void RateOpensTheStorePage()
    {
        GameTest.Launch();
        // The store page that was opened is read back from Application.openedURL.
        GameTest.Find<ShareAndRate>().RateUs();
        Assert.Equal("market://details?id=com.example.brickbreaker", Application.openedURL);
    }
}
