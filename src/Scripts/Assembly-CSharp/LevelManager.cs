/*
 * Locks or unlocks every level button from saved progress. Each button whose number is at most the
 * highest unlocked level of the chosen stage gets the unlock sprite and becomes clickable, and the
 * rest are locked. A GameManager must be present in the scene to supply the stage key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
    private GameManager gameManager;

    public Sprite lockImage;

    public Sprite unlockImage;

    private void Start()
    {
        this.gameManager = UnityEngine.Object.FindObjectOfType<GameManager>();
        foreach (LevelButton levelButton in UnityEngine.Object.FindObjectsOfType<LevelButton>())
        {
            int stage = PlayerPrefs.GetInt(this.gameManager.stagePlayingKey);
            int maxLevel = PlayerPrefs.GetInt("stage-" + stage);
            Debug.Log("stage playing = " + stage);
            Debug.Log("max level for stage playing = " + maxLevel);
            Debug.Log(levelButton.gameObject.name);
            // The button GameObject's name is read as its level number, so every name must be a
            // plain integer or int.Parse throws.
            if (int.Parse(levelButton.gameObject.name) <= maxLevel)
            {
                levelButton.lockUnlockImage.sprite = this.unlockImage;
                levelButton.GetComponent<Button>().interactable = true;
            }
            else
            {
                levelButton.lockUnlockImage.sprite = this.lockImage;
                levelButton.GetComponent<Button>().interactable = false;
            }
        }
    }
}
