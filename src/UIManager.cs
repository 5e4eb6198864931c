/*
 * Switches the in-game panels: SetStart shows only play, SetMenu hides all three, GameOver swaps
 * play for game over, and ButtonPause freezes time and shows pause; SetPause hides pause and play
 * but leaves game over as it was.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
    public static UIManager intance;
    public bool isconnectgameHTP;
    public GameObject PanelPlay;
    public GameObject PanelPause;
    public GameObject PanelGameOver;

    void Awake()
    {
        intance = this;
    }

    public void SetStart()
    {
        PanelPlay.SetActive(true);
        PanelPause.SetActive(false);
        PanelGameOver.SetActive(false);
    }

    public void SetMenu()
    {
        PanelPlay.SetActive(false);
        PanelPause.SetActive(false);
        PanelGameOver.SetActive(false);
    }

    public void SetPause()
    {
        PanelPause.SetActive(false);
        PanelPlay.SetActive(false);
    }

    public void GameOver()
    {
        PanelPlay.SetActive(false);
        PanelGameOver.SetActive(true);
    }

    /// <summary>
    /// Stops game time; ManagerMap.ComtinueGameWhenPause restores it.
    /// </summary>
    public void ButtonPause()
    {
        Time.timeScale = 0;
        PanelPause.SetActive(true);
    }
}
