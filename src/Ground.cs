/*
 * Keeps this object under the player's x position each frame while holding its own y. It stops
 * following once Death sets isd. Instance holds the last awoken copy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ground : MonoBehaviour {
    public static Ground Instance;
    public GameObject player;
    bool isd;

    void Awake()
    {
        Instance = this;
    }
	// Update is called once per frame
	void Update () {
        if (!isd)
        {
            this.transform.position = new Vector3(player.transform.position.x,transform.position.y);
        }
	}
    public void Death()
    {
        isd = true;
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(0.3f);
        this.GetComponent<EdgeCollider2D>().enabled = false;
    }
}
