/*
 * Holds the label and lock icon for one level-select button.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    public Text titleText;

    public Image lockUnlockImage;
}
