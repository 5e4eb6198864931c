/*
 * Counts the run score from elapsed time and starts a background change in ManagerBack every 400
 * points after the first 100. At game over it records the best score in PlayerPrefs and decides
 * when to offer a reward video or show a full-screen ad. While the game-over panel is shown, the
 * page nearest in ScrollSnapRect picks the stored player type if that type is unlocked and sets
 * the price label. SetStart and SetMenu, called by ManagerMap's resets, zero the score and switch
 * counting on or off.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerScore : MonoBehaviour
{
    public static ManagerScore intance;

    public Text scoreText;
    public Text dimondText;
    public Text dimondTextInGame;
    /// <summary>
    /// Score gained per second of scaled game time.
    /// </summary>
    public float pointperSecond;
    public float scorecount=0f;
    public bool isstop;
    private float indexchanger;
    public Text ScoreGOver;
    public Text BestGOver;
    public Text typechoose;

    public GameObject Dimondtext;
    public GameObject DimondInsidetext;


    public GameObject PanelGameOver;

    public Transform pointSetCoin;
    public GameObject IgCoin;

    public int diem;

    public GameObject buttonRewardVideo;
    private int countReward = 0;
    private int countads = 0;

    public GameObject PlusDimond;

    /// <summary>
    /// Score at which the next background change starts; SetStart and SetMenu set it to 100, so 400
    /// holds only before the first reset.
    /// </summary>
    float scoreback = 400;

    public List<GameObject> OpenedPlayer = new List<GameObject>();

    public int countadmob = 2;
    public int scoreadmob = 10;

    // Use this for initialization

    private void Awake()
    {
        intance = this;
    }
    void Start()
    {
        // GetInt returns 0 for a missing key, so a first launch shows 0 diamonds.
        dimondText.text = PlayerPrefs.GetInt("dimond").ToString();

        if (!PlayerPrefs.HasKey("best"))
        {
            PlayerPrefs.GetInt("best", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("typeplayer"))
        {
            PlayerPrefs.GetInt("best", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t2"))
        {
            PlayerPrefs.GetInt("t2", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t3"))
        {
            PlayerPrefs.GetInt("t3", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t4"))
        {
            PlayerPrefs.GetInt("t4", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t5"))
        {
            PlayerPrefs.GetInt("t5", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t6"))
        {
            PlayerPrefs.GetInt("t6", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t7"))
        {
            PlayerPrefs.GetInt("t7", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t8"))
        {
            PlayerPrefs.GetInt("t8", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t9"))
        {
            PlayerPrefs.GetInt("t9", 0);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("t10"))
        {
            PlayerPrefs.GetInt("t10", 0);
            PlayerPrefs.Save();
        }
    }
    public void SetIgCoin()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // isstop true means counting; SetStart sets it and SetMenu clears it. At pointperSecond 10
        // and 60 frames per second each frame adds about 0.167, reaching 100 after 10 seconds;
        // Time.deltaTime follows Time.timeScale, so a timeScale of 0 freezes the count.
        if (isstop == true)
        {
            scorecount += pointperSecond * Time.deltaTime;
            scoreText.text = (Mathf.Round(scorecount)).ToString();

            // At most one threshold passes per frame, at 100, 500, 900 and on. Each starts the
            // coroutine named RandomMap on ManagerBack, which must be a method of that component
            // for the string call to find it.
            if (scorecount > scoreback)
            {
                scoreback += 400;
                ManagerBack.instance.StartCoroutine("RandomMap");
            }
        }
        dimondTextInGame.text = (PlayerPrefs.GetInt("dimond")).ToString();
        dimondText.text = (PlayerPrefs.GetInt("dimond")).ToString();

        // While the game-over panel is active, the type choice follows the scroll page every
        // frame.
        if (PanelGameOver.activeInHierarchy == true)
        {
            SetSwipe();
        }
    }
    public void SetStart()
    {
        scorecount = 0;
        scoreback = 100;
        isstop = true;
    }
    public void SetMenu()
    {
        scorecount = 0;
        scoreback = 100;
        isstop = false;
    }

    /// <summary>
    /// Page n selects player type n only if key t(n+1) is stored above 1, e.g. page 7 reads t8;
    /// page 0 always selects type 0 and hides the price. Pages 1 to 6 show 2000, pages 7 to 9 show
    /// 3000, and the label is set even when the type stays locked. Any other page changes nothing.
    /// </summary>
    void SetSwipe()
    {
        switch (ScrollSnapRect.Instance.GetNearestPage())
        {
            case 0:
                PlayerPrefs.SetInt("typeplayer", 0);
                PlayerPrefs.Save();
                Dimondtext.SetActive(false);
                DimondInsidetext.SetActive(false);
                break;
            case 1:
                if (PlayerPrefs.GetInt("t2") > 1)
                {
                    PlayerPrefs.SetInt("typeplayer", 1);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 2000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 2:
                if (PlayerPrefs.GetInt("t3") > 1)
                {
                    PlayerPrefs.SetInt("typeplayer", 2);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 2000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 3:
                
                if (PlayerPrefs.GetInt("t4") > 1)
                {
                    
                    PlayerPrefs.SetInt("typeplayer", 3);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 2000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 4:
               
                if (PlayerPrefs.GetInt("t5") > 1)
                {
                  
                    PlayerPrefs.SetInt("typeplayer", 4);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 2000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 5:

                if (PlayerPrefs.GetInt("t6") > 1)
                {
                    PlayerPrefs.SetInt("typeplayer", 5);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 2000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 6:
                if (PlayerPrefs.GetInt("t7") > 1)
                {
                    PlayerPrefs.SetInt("typeplayer", 6);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 2000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 7:
                
                if (PlayerPrefs.GetInt("t8") > 1)
                {
                   
                    PlayerPrefs.SetInt("typeplayer", 7);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true); 
                typechoose.text = 3000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 8:
              

                if (PlayerPrefs.GetInt("t9") > 1)
                {
                    PlayerPrefs.SetInt("typeplayer", 8);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 3000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            case 9:
               
                if (PlayerPrefs.GetInt("t10") > 1)
                {
                    PlayerPrefs.SetInt("typeplayer", 9);
                    PlayerPrefs.Save();
                }
                Dimondtext.SetActive(true);
                typechoose.text = 3000.ToString();
                DimondInsidetext.SetActive(true);
                break;
            default:
                break;
        }
    }
    
    public void SetDimond()
    {
        dimondText.text = (PlayerPrefs.GetInt("dimond")).ToString();
    }

    /// <summary>
    /// Trace with countadmob 2 and scoreadmob 10: countReward rises by one per game over, and on
    /// the call where it passes 3 with a score above 10 it resets and either shows PlusDimond or
    /// requests a video; any other call hides PlusDimond. A score of 10 or less leaves the counter
    /// climbing, so the next qualifying game over triggers. countads works alike, showing a
    /// full-screen ad once it passes 2.
    /// </summary>
    public void ShowScore()
    {
        diem = (int)Mathf.Round(scorecount);
        countReward++;
        if (countReward > countadmob+1&&diem>scoreadmob)
        {
            countReward = 0;
            if (AdmodADS.instance.rewardBasedVideo.IsLoaded())
            {
                PlusDimond.SetActive(true);
            }
            else
            {
                AdmodADS.instance.RequestRewardBasedVideo();
            }
        }
        else
        {
            PlusDimond.SetActive(false);
        }
        countads++;
        if (countads > countadmob&&diem > scoreadmob)
        {
            countads = 0;
            AdmodADS.instance.ShowFullBaner();
        }
        ScoreGOver.text = diem.ToString();
        // The rounded score is compared, so a run ending at 99.6 counts as 100 against a best of
        // 99 and stores diem, the same rounded value.
        if (Mathf.Round(scorecount) > PlayerPrefs.GetInt("best"))
        {
            PlayerPrefs.SetInt("best", diem);
            PlayerPrefs.Save();
        }
        BestGOver.text = (PlayerPrefs.GetInt("best").ToString());
    }
}
