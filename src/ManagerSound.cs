/*
 * Plays the game's sound effects and music through its AudioSource fields, with a mute setting
 * kept in PlayerPrefs under sound, where 0 plays and 1 mutes. Awake restores the setting and the
 * on/off icons, OffSound toggles it, each Play method does nothing while muted, and SetMusic
 * switches between menu and gameplay music.
 */
using UnityEngine;

public class ManagerSound : MonoBehaviour
{
    public static ManagerSound instance;


    public bool musicstop;
    public AudioSource Coin;
    public AudioSource Menu;
    public AudioSource Playerdie;
    public AudioSource Button;
    public AudioSource GamePlay;
    public AudioSource Openbox;
    public AudioSource Teleport;

    public GameObject IgOn;
    public GameObject IgOff;
    private bool ismuted;
    // Use this for initialization
    private void Awake()
    {
        instance = this;
        // A first launch stores 0, so sound starts on.
        if (!PlayerPrefs.HasKey("sound"))
        {
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
        }
        // musicstop and ismuted always hold the same value; both are true when muted.
        if (PlayerPrefs.GetInt("sound") == 0)
        {
            musicstop = false;
            ismuted = false;
            IgOn.SetActive(true);
            IgOff.SetActive(false);
        }
        else
        {
            musicstop = true;
            ismuted = true;
            IgOn.SetActive(false);
            IgOff.SetActive(true);
        }
    }
    /// <summary>
    /// Toggles the saved setting and icons. Unmuting starts menu music at once; muting stops only
    /// the Menu source, leaving any other playing source as it is.
    /// </summary>
    public void OffSound()
    {
        if (ismuted)
        {
            IgOn.SetActive(true);
            IgOff.SetActive(false);
            musicstop = false;
            PlayerPrefs.SetInt("sound", 0);
            PlayerPrefs.Save();
            ismuted = false;
            Menu.Play();
        }
        else
        {
            IgOn.SetActive(false);
            IgOff.SetActive(true);
            musicstop = true;
            PlayerPrefs.SetInt("sound", 1);
            PlayerPrefs.Save();
            ismuted = true;
            Menu.Stop();
        }
    }
    public void PlayCoin()
    {
        if (musicstop == false)
        {
            Coin.Play();
        }
    }
    public void PlayMenu()
    {
        if (musicstop == false)
        {
            Menu.Play();
        }
    }
    public void PlayPlayerdie()
    {
        if (musicstop == false)
        {
            Playerdie.Play();
        }
    }
    public void PlayButton()
    {
        if (musicstop == false)
        {
            Button.Play();
        }
    }
    public void PlayGamePlay()
    {
        if (musicstop == false)
        {
            GamePlay.Play();
        }
    }
    public void PlayOpenbox()
    {
        if (musicstop == false)
        {
            Openbox.Play();
        }
    }
    public void PlayTeleport()
    {
        if (musicstop == false)
        {
            Teleport.Play();
        }
    }
    /// <summary>
    /// Stops act on the sources directly and ignore the mute setting, while starts pass through the
    /// Play methods. Case 0 restarts menu music, as AudioSource.Play starts over even when already
    /// playing; 1 starts it only if silent; 2 swaps to gameplay music; 3 and 4 silence both; other
    /// values do nothing.
    /// </summary>
    public void SetMusic(int indexset)
    {
        switch (indexset)
        {
            case 0:
                if (GamePlay.isPlaying)
                {
                    GamePlay.Stop();
                }
                PlayMenu();
                break;
            case 1:
                if (GamePlay.isPlaying)
                {
                    GamePlay.Stop();
                }
                if (Menu.isPlaying == false)
                {
                    PlayMenu();
                }
                break;
            case 2:
                if (Menu.isPlaying)
                {
                    Menu.Stop();
                }
                PlayGamePlay();
                break;
            case 3:
                if (GamePlay.isPlaying)
                {
                    GamePlay.Stop();
                }
                if (Menu.isPlaying)
                {
                    Menu.Stop();
                }
                break;
            case 4:
                if (GamePlay.isPlaying)
                {
                    GamePlay.Stop();
                }
                if (Menu.isPlaying)
                {
                    Menu.Stop();
                }
                break;
            default:
                break;
        }
    }
    
}
