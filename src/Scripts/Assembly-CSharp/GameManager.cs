/*
 * Holds the run's score, lives, stage and level, carries them between scenes through PlayerPrefs,
 * and routes every scene change. Level scenes count their bricks at Start, and each broken brick
 * calls incrementScore. On the last brick it saves progress, unlocks the next level and loads the
 * next scene. Failing a level resets the saved score and lives.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int numberOfLevelsInStage = 10;

    public int numberOfStages = 4;

    public int ballCount = 1;

    public int scores;

    public int lifes;

    public int stagePlaying;

    public int levelPlaying;

    public string stagePlayingKey = "stage_playing";

    public string levelPlayingKey = "level_playing";

    public Sprite pauseImage;

    public Sprite playImage;

    public AudioSource audioSource;

    public Transform bricksParent;

    public int numberOfBricks;

    private UpdateText updateText;

    public bool isGameRunning;

    public bool paused;

    private bool isMuted;

    public Button soundButton;

    public Sprite speakerOn;

    public Sprite speakerOff;

    private void Start()
    {
        this.paused = false;
        // Time.timeScale is global and survives scene loads, so a scene left while paused would
        // otherwise start frozen.
        Time.timeScale = 1f;
        this.audioSource = base.GetComponent<AudioSource>();
        // Each stage-N key stores the highest unlocked level of stage N. It is created as 1 if
        // absent, and an existing value is kept.
        for (int i = 1; i <= this.numberOfStages; i++)
        {
            string stageKey = "stage-" + i;
            PlayerPrefs.SetInt(stageKey, PlayerPrefs.GetInt(stageKey, 1));
            Debug.Log(stageKey);
        }
        if (this.bricksParent != null)
        {
            this.numberOfBricks = this.bricksParent.childCount;
        }
        this.scores = PlayerPrefs.GetInt("score", 0);
        this.lifes = PlayerPrefs.GetInt("life", 3);
        this.stagePlaying = PlayerPrefs.GetInt(this.stagePlayingKey, 1);
        this.levelPlaying = PlayerPrefs.GetInt(this.levelPlayingKey, 1);
        this.updateText = UnityEngine.Object.FindObjectOfType<UpdateText>();
        if (this.updateText != null)
        {
            this.updateScoreText();
            this.updateLifeText();
            this.updateStageLevel();
            this.updateText.updateLifesOnStartUp(this.lifes);
        }
        // With no saved sound key, the volume and button sprite are left as they are. When the key
        // exists, soundButton must be assigned.
        if (PlayerPrefs.HasKey("sound"))
        {
            if (PlayerPrefs.GetInt("sound") == 0)
            {
                AudioListener.volume = 0f;
                this.isMuted = true;
                this.soundButton.GetComponent<Image>().sprite = this.speakerOff;
            }
            else
            {
                this.soundButton.GetComponent<Image>().sprite = this.speakerOn;
            }
        }
    }

    public void muteSound(Button sender)
    {
        if (this.isMuted)
        {
            AudioListener.volume = 1f;
            this.isMuted = false;
            sender.GetComponent<Image>().sprite = this.speakerOn;
            PlayerPrefs.SetInt("sound", 1);
        }
        else
        {
            AudioListener.volume = 0f;
            this.isMuted = true;
            sender.GetComponent<Image>().sprite = this.speakerOff;
            PlayerPrefs.SetInt("sound", 0);
        }
    }

    /// <summary>
    /// A time scale of 0 stops physics and Time.deltaTime, freezing the ball countdown too.
    /// </summary>
    public void pauseResumeGame(Button button)
    {
        this.paused = !this.paused;
        if (this.paused)
        {
            Time.timeScale = 0f;
            button.image.sprite = this.playImage;
        }
        else
        {
            Time.timeScale = 1f;
            button.image.sprite = this.pauseImage;
        }
    }

    public void loadHomeScene()
    {
        SceneManager.LoadScene("Start");
        AdManager.Instance.ShowBanner();
    }

    public void loadStagesScene()
    {
        SceneManager.LoadScene("Stages");
        AdManager.Instance.ShowBanner();
    }

    public void loadStage(int stage)
    {
        PlayerPrefs.SetInt(this.stagePlayingKey, stage);
        this.loadLevelsScene();
    }

    private void loadLevelsScene()
    {
        SceneManager.LoadScene("Levels");
        AdManager.Instance.ShowBanner();
    }

    /// <summary>
    /// Levels map to consecutive build indices: numberOfLevelsInStage * (stage - 1) + lev. With 10
    /// levels per stage, stage 3 level 4 loads scene 24 and stage 1 level 1 loads scene 1.
    /// </summary>
    public void loadLevel(int lev)
    {
        PlayerPrefs.SetInt(this.levelPlayingKey, lev);
        int stage = PlayerPrefs.GetInt(this.stagePlayingKey, 1);
        if (stage == 1)
        {
            SceneManager.LoadScene(lev);
        }
        else
        {
            SceneManager.LoadScene(this.numberOfLevelsInStage * (stage - 1) + lev);
        }
        AdManager.Instance.hideBanners();
    }

    public void addLife()
    {
        this.lifes++;
        this.updateText.addNewLife(this.lifes);
    }

    /// <summary>
    /// A failure also resets the saved score and lives to 0 and 3 for the next run. It then asks
    /// for an interstitial, which shows only if one has loaded.
    /// </summary>
    public void levelFail_Complete(bool completed)
    {
        PlayerPrefs.SetInt("final-score", this.scores);
        if (!completed)
        {
            PlayerPrefs.SetInt("score", 0);
            PlayerPrefs.SetInt("life", 3);
            SceneManager.LoadScene("LevelFail");
            AdManager.Instance.ShowVideo();
        }
        else
        {
            SceneManager.LoadScene("LevelCompleted");
        }
    }

    /// <summary>
    /// The saved score already holds its final value from incrementScore, so only lives are reset
    /// here.
    /// </summary>
    public void gameCompleted()
    {
        PlayerPrefs.SetInt("final-score", this.scores);
        PlayerPrefs.SetInt("life", 3);
        SceneManager.LoadScene("GameCompleted");
    }

    public void startGame()
    {
        this.scores = 0;
        this.levelPlaying = 1;
        this.lifes = 3;
        PlayerPrefs.SetInt("score", this.scores);
        PlayerPrefs.SetInt("life", this.lifes);
        PlayerPrefs.SetInt(this.stagePlayingKey, 1);
        this.loadLevel(this.levelPlaying);
    }

    /// <summary>
    /// levelPlaying is read at Start. After a win, incrementScore has already stored the next
    /// level, so this loads the next level; after a failure it reloads the one just lost.
    /// </summary>
    public void replayLevel()
    {
        this.loadLevel(this.levelPlaying);
    }

    public void updateLifeText()
    {
        this.updateText.upDateLifes(this.lifes);
    }

    private void updateScoreText()
    {
        this.updateText.upDateScores(this.scores);
    }

    private void updateStageLevel()
    {
        this.updateText.upDateStageLevel(this.stagePlaying, this.levelPlaying);
    }

    /// <summary>
    /// The brick that brings numberOfBricks to 0 ends the level and saves score and lives to carry
    /// into the next scene.
    /// </summary>
    public void incrementScore()
    {
        this.scores++;
        this.updateScoreText();
        this.numberOfBricks--;
        if (this.numberOfBricks <= 0)
        {
            this.levelPlaying++;
            PlayerPrefs.SetInt("score", this.scores);
            PlayerPrefs.SetInt("life", this.lifes);
            // With 10 levels per stage and 4 stages, clearing stage 2 level 10 moves on to stage 3
            // level 1. Clearing stage 4 level 10 reaches stage 5 and ends the game.
            if (this.levelPlaying > this.numberOfLevelsInStage)
            {
                this.levelPlaying = 1;
                this.stagePlaying++;
                if (this.stagePlaying > this.numberOfStages)
                {
                    this.gameCompleted();
                }
                else
                {
                    PlayerPrefs.SetInt(this.stagePlayingKey, this.stagePlaying);
                    PlayerPrefs.SetInt(this.levelPlayingKey, this.levelPlaying);
                    this.levelFail_Complete(true);
                }
            }
            else
            {
                // Raises the stage's unlock mark only upward, so replaying an earlier level never
                // relocks later ones.
                int maxLevel = PlayerPrefs.GetInt("stage-" + this.stagePlaying);
                if (this.levelPlaying > maxLevel)
                {
                    PlayerPrefs.SetInt("stage-" + this.stagePlaying, this.levelPlaying);
                }
                PlayerPrefs.SetInt(this.levelPlayingKey, this.levelPlaying);
                this.levelFail_Complete(true);
            }
        }
    }

    public void loadNextLevel()
    {
        this.loadLevel(this.levelPlaying);
    }

    private void OnDestroy()
    {
    }
}
