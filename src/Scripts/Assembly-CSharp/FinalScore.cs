using UnityEngine;
using UnityEngine.UI;

public class FinalScore : MonoBehaviour
{
    public Text yourScoreText;

    private void Start()
    {
        int @int = PlayerPrefs.GetInt("final-score");
        this.yourScoreText.text = @int.ToString();
    }
}
