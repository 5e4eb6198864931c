/*
 * Asks ManagerSound to play the track given by index each time this popup becomes active. Start
 * handles the first activation and sets isone. The first OnEnable runs before Start and skips
 * while isone is still false, so the first activation calls it only once.
 */
using UnityEngine;

public class MusicPopup : MonoBehaviour {
    public int index;
    private bool isone;
    

	// Use this for initialization
    void OnEnable()
    {
        if (isone)
        {
            CallSetMusic();
        }
    }
	void Start () {
        if (!isone)
        {
            isone = true;
            CallSetMusic();
        }
	}
    public void CallSetMusic()
    {
        // Only indices 0 through 4 reach SetMusic; any other value does nothing.
        switch (index)
        {
            case 0:
                ManagerSound.instance.SetMusic(0);
                break;
            case 1:
                ManagerSound.instance.SetMusic(1);
                break;
            case 2:
                ManagerSound.instance.SetMusic(2);
                break;
            case 3:
                ManagerSound.instance.SetMusic(3);
                break;
            case 4:
                ManagerSound.instance.SetMusic(4);
                break; 
            default:
                break;
        }
        
    }
}
