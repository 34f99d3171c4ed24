/*
 * Leaves for the home scene as soon as it starts, through the assigned GameManager.
 */
using UnityEngine;

public class PreLoader : MonoBehaviour
{
    public GameManager gameManager;

    private void Start()
    {
        this.gameManager.loadHomeScene();
    }
}
