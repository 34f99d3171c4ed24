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
            int @int = PlayerPrefs.GetInt(this.gameManager.stagePlayingKey);
            int int2 = PlayerPrefs.GetInt("stage-" + @int);
            Debug.Log("stage playing = " + @int);
            Debug.Log("max level for stage playing = " + int2);
            Debug.Log(levelButton.gameObject.name);
            if (int.Parse(levelButton.gameObject.name) <= int2)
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
