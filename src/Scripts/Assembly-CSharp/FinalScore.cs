/*
 * Shows the score GameManager saved as final-score, or 0 when none was stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class FinalScore : MonoBehaviour
{
    public Text yourScoreText;

    private void Start()
    {
        this.yourScoreText.text = PlayerPrefs.GetInt("final-score").ToString();
    }
}
