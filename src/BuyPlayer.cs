/*
 * Drives a shop entry for one player type using three child states: child 0 is shown before
 * purchase, child 2 during a 0.5 second transition, and child 1 once owned. The type id is read
 * from the object's name, and ownership is stored in PlayerPrefs under "t" plus the id.
 * BuytypePlayer deducts the price from the saved "dimond" balance and writes that key. Start then
 * reads it back on later loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BuyPlayer : MonoBehaviour {
    string id;
    string ghep;
	// Use this for initialization
    void OnEnable()
    {
        // A coroutine stops when its object is deactivated, so a purchase interrupted
        // mid-transition would leave child 2 showing; this finishes the switch to child 1.
        if (transform.GetChild(2).gameObject.activeInHierarchy)
        {
          
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
	void Start () {
		// Everything after the first ten characters of the name is the id, and int.Parse below
		// throws if that text is not a whole number.
		id = gameObject.name.Substring(10);
        ghep = "t" + id;
        // Ownership test: the purchase stores id + 1 under the key. For example, id 3 saves "t3" =
        // 4, and 3 < 4 is true. An unsaved key reads as 0, so it is false.
        if (int.Parse(id) < PlayerPrefs.GetInt(ghep))
        {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(2).gameObject.SetActive(false);
        }
       
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void BuytypePlayer(string sumDimond)
    {
        if (PlayerPrefs.GetInt("dimond") >= int.Parse(sumDimond))
        {
            // Skips the purchase when child 1 already shows the type as owned, so the price cannot
            // be charged twice.
            if (!transform.GetChild(1).gameObject.activeInHierarchy)
            {
                ManagerSound.instance.PlayOpenbox();
                PlayerPrefs.SetInt("dimond", PlayerPrefs.GetInt("dimond")- int.Parse(sumDimond));
                PlayerPrefs.Save();
                // The transition only plays from the unbought state; the ownership key is saved
                // right away either way.
                if (transform.GetChild(0).gameObject.activeInHierarchy)
                {
                    StartCoroutine("DelayBuyPlayer");
                }
                // Only ids 2 through 10 write a key; any other id still pays but saves nothing, so
                // Start will not show it as owned.
                switch (int.Parse(id))
                {
                    case 2:
                        PlayerPrefs.SetInt("t2", 3);
                        PlayerPrefs.Save();
                        break;
                    case 3:
                        PlayerPrefs.SetInt("t3", 4);
                        PlayerPrefs.Save();
                        break;
                    case 4:
                        PlayerPrefs.SetInt("t4", 5);
                        PlayerPrefs.Save();
                        break;
                    case 5:
                        PlayerPrefs.SetInt("t5", 6);
                        PlayerPrefs.Save();
                        break;
                    case 6:
                        PlayerPrefs.SetInt("t6", 7);
                        PlayerPrefs.Save();
                        break;
                    case 7:
                        PlayerPrefs.SetInt("t7", 8);
                        PlayerPrefs.Save();
                        break;
                    case 8:
                        PlayerPrefs.SetInt("t8", 9);
                        PlayerPrefs.Save();
                        break;
                    case 9:
                        PlayerPrefs.SetInt("t9", 10);
                        PlayerPrefs.Save();
                        break;
                    case 10:
                        PlayerPrefs.SetInt("t10", 11);
                        PlayerPrefs.Save();
                        break;
                    default:
                        break;
                }
            }
        }
    }
    IEnumerator DelayBuyPlayer()
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        transform.GetChild(2).gameObject.SetActive(false);
        transform.GetChild(1).gameObject.SetActive(true);
    }
    
}
