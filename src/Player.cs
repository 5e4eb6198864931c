/*
 * Runs the player right at speed while isrun is set, swaps the top and underside bodies, and sorts
 * what it touches by tag: gems fly to the counter, load points extend the track and blocks end the
 * run. ButtonPlayGame starts a game through the intro, score and UI managers; SetStart restarts
 * from the spot saved in Awake and SetMenu returns there stopped. Death stops the run, hands off
 * to the camera, Ground, score and UI, and hides the player last.
 */
using UnityEngine;

/// <summary>
/// The runner. NPlayer runs on top of the ground and UPlayer upside down under it; each holds one
/// child per character.
/// </summary>
public class Player : MonoBehaviour {
    public static Player Instance;
    public GameObject NPlayer;
    public GameObject UPlayer;
    public GameObject Explosion;
    public float speed;
    private bool isrun;
    private Vector3 positionStart;

    void Awake()
    {
        Instance = this;
        positionStart = transform.position;
    }

    // Update is called once per frame
    void Update () {
        if (isrun)
        {
            // At speed 5 and 0.02 s frames, x grows 0.1 a frame, so the load point at x 20 is
            // reached in 200 frames; at timeScale 0 the player does not move.
            transform.position = new Vector3(transform.position.x + speed * Time.deltaTime, transform.position.y, transform.position.z);
        }
    }

    public void ButtonPlayGame()
    {
        ManagerSound.instance.PlayButton();
        ManagerIntro.instance.PlayGame();
        ManagerScore.intance.SetStart();
        UIManager.intance.SetStart();
        Run();
    }

    public void SetStart()
    {
        transform.position = positionStart;
        UpPlayerGame();
        CameraFllow.Instance.iscamera = false;
        Run();
    }

    public void SetMenu()
    {
        transform.position = positionStart;
        UpPlayerGame();
        CameraFllow.Instance.iscamera = false;
        isrun = false;
    }

    public void StopPlayer()
    {
        isrun = false;
    }

    public void UpPlayerGame()
    {
        NPlayer.SetActive(true);
        UPlayer.SetActive(false);
    }

    /// <summary>
    /// Shows only the character saved by ManagerScore.SetSwipe, then runs.
    /// </summary>
    void Run()
    {
        for (int i = 0; i < NPlayer.transform.childCount; i++)
        {
            // An unsaved typeplayer reads 0, the first child; UPlayer needs at least as many
            // children as NPlayer.
            NPlayer.transform.GetChild(i).gameObject.SetActive(i == PlayerPrefs.GetInt("typeplayer"));
            UPlayer.transform.GetChild(i).gameObject.SetActive(i == PlayerPrefs.GetInt("typeplayer"));
        }
        isrun = true;
    }

    public void ChangePlayer()
    {
        ManagerSound.instance.PlayTeleport();
        bool up = NPlayer.activeSelf;
        NPlayer.SetActive(!up);
        UPlayer.SetActive(up);
    }

    public void IntroGame()
    {
        isrun = false;
        ManagerIntro.instance.StartCoroutine("NextHowtoPlay");
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "dimond")
        {
            // Turned off first so that the same gem is not counted on a second contact.
            other.enabled = false;
            other.gameObject.GetComponent<DimondFly>().isfly = true;
            other.gameObject.GetComponent<DimondFly>().FlyCoin();
        }
        else if (other.gameObject.tag == "loadmap")
        {
            ManagerMap.instance.RandomMap(other.transform);
            ManagerMap.instance.RandomBackTowe(other.transform);
        }
        else if (other.gameObject.tag == "obstance")
        {
            Death();
        }
    }

    void Death()
    {
        isrun = false;
        ManagerSound.instance.PlayPlayerdie();
        Explosion.transform.position = transform.position;
        Explosion.SetActive(true);
        CameraFllow.Instance.DelayTimer();
        CameraFllow.Instance.Shake(0.1f, 0.3f);
        Ground.Instance.Death();
        Ground.Instance.StartCoroutine("Delay");
        // The score stops before ShowScore reads it.
        ManagerScore.intance.isstop = false;
        ManagerScore.intance.ShowScore();
        UIManager.intance.GameOver();
        // Hidden last: its scripts get OnDisable, lose their coroutines and stop updating, and
        // Program.Touch refuses further contacts.
        gameObject.SetActive(false);
    }
}
