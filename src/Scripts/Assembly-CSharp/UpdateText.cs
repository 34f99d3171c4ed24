/*
 * Updates the in-level HUD for GameManager: the score, stage and level texts and a row of up to
 * five life icons. It also wires the pause button to GameManager.pauseResumeGame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class UpdateText : MonoBehaviour
{
    public Text scoreText;

    public Text stageText;

    public Text levelText;

    public GameObject lifeIndicator;

    public Button playPauseButton;

    public GameManager gameManager;

    private void Start()
    {
        this.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
        this.playPauseButton.GetComponent<Button>().onClick.AddListener(this.playPauseGame);
    }

    private void playPauseGame()
    {
        this.gameManager.pauseResumeGame(this.playPauseButton);
    }

    public void upDateScores(int score)
    {
        if (this.scoreText != null)
        {
            this.scoreText.text = score.ToString();
        }
    }

    public void upDateLifes(int life)
    {
        // Icon i stands for life i + 1, so dropping from 3 to 2 lives hides the icon at index 2.
        // Counts of 5 or more change nothing.
        if (this.lifeIndicator != null && life < 5)
        {
            this.lifeIndicator.transform.GetChild(life).gameObject.SetActive(false);
        }
    }

    public void upDateStageLevel(int stage, int level)
    {
        this.stageText.text = stage.ToString();
        this.levelText.text = level.ToString();
    }

    public void updateLifesOnStartUp(int life)
    {
        // Shows the first min(life, 5) icons, so lives beyond five have no icon.
        for (int i = 0; i < life && i < 5; i++)
        {
            this.lifeIndicator.transform.GetChild(i).gameObject.SetActive(true);
        }
    }

    public void addNewLife(int life)
    {
        // Shows the icon for the newly gained life; for example, life 4 turns on index 3.
        if (life <= 5)
        {
            this.lifeIndicator.transform.GetChild(life - 1).gameObject.SetActive(true);
        }
    }
}
