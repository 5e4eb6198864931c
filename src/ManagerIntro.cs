/*
 * Drives the title screen, the how-to-play screen and the switch into play by toggling scene
 * objects and firing Animator triggers. The static isintro flag outlives a scene reload. When it
 * is set, Start skips the menu and calls Player.Instance.ButtonPlayGame at once, and RLoad clears
 * it. isone stops the how-to-play sequence from starting twice until WhenBackHTP or SetMenu resets
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerIntro : MonoBehaviour
{
    public static ManagerIntro instance;
    public Animator anim;
    public GameObject GameStart;
    public GameObject GameIntro;
    public GameObject GStart, GIntro,G;
    public GameObject SkyObj;
    public GameObject TowerMove1;
    public GameObject TowerMove2;
    public static bool isintro;
    private bool isone;
    public GameObject ButtonReward;
    private void Start()
    {
        instance = this;
        anim.SetTrigger("start");
        if (isintro)
        {
            GameStart.SetActive(false);
            GameIntro.SetActive(false);
            GIntro.SetActive(false);
            GStart.SetActive(false);
            G.SetActive(true);
            TowerMove1.SetActive(false);
            TowerMove2.SetActive(false);
            Player.Instance.ButtonPlayGame();
        }
    }

    public void AnimationHowtoPlay()
    {
        if (!isone)
        {
            isone = true;
            UIManager.intance.isconnectgameHTP = true;
            ManagerSound.instance.PlayButton();
            anim.SetTrigger("fadeintro");
            GameStart.SetActive(false);
            // GameIntro appears 0.2 seconds later, when DelayNextHTP finishes, while the lines
            // below take effect immediately.
            StartCoroutine(DelayNextHTP());
            GStart.SetActive(false);
            GIntro.SetActive(true);
            isintro = true;
        }
    }

    public void WhenBackHTP()
    {
        GameIntro.SetActive(false);
        GIntro.SetActive(false);
        GameStart.SetActive(true);
        GStart.SetActive(true);
        SkyObj.SetActive(true);
        anim.SetTrigger("start");
        isone = false;
        UIManager.intance.isconnectgameHTP = false;
        Player.Instance.UpPlayerGame();
    }

    public void SetStart()
    {
        anim.SetTrigger("start");
        G.SetActive(true);
    }

    public void SetMenu()
    {
        G.SetActive(false);
        GStart.SetActive(true);
        SkyObj.SetActive(true);
        TowerMove1.SetActive(true);
        TowerMove2.SetActive(true);
        anim.SetTrigger("start");
        isone = false;
    }

    IEnumerator NextHowtoPlay()
    {
        // Runs the same steps as AnimationHowtoPlay after a one-second wait, but without the isone
        // guard, the button sound or the UIManager flag.
        yield return new WaitForSeconds(1);
        anim.SetTrigger("fadeintro");
        GameStart.SetActive(false);
        StartCoroutine(DelayNextHTP());
        GStart.SetActive(false);
        GIntro.SetActive(true);
        isintro = true;
    }
    IEnumerator DelayNextHTP()
    {
        yield return new WaitForSeconds(0.2f);
        GameIntro.SetActive(true);
        anim.SetTrigger("htp");
    }

    public void PlayGame()
    {
        GameIntro.SetActive(false);
        GIntro.SetActive(false);
        TowerMove1.SetActive(false);
        TowerMove2.SetActive(false);
        G.SetActive(true);
    }

    public void RLoad()
    {
        isintro = false;
    }

    public void Reward()
    {
        ButtonReward.SetActive(false);
        anim.SetTrigger("reward");
        // A missing key reads as 0, so the first reward stores 400; Save writes the value out
        // right away.
        PlayerPrefs.SetInt("dimond", PlayerPrefs.GetInt("dimond") + 400);
        PlayerPrefs.Save();
    }
}
