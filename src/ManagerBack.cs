/*
 * Swaps the visible background for a randomly chosen hidden one with a fade. SetStart must run
 * first: it splits SumBacks by the "back1" tag into ChangerBack, which is shown, and Backs, which
 * is hidden. The RandomMap coroutine then reveals a candidate behind the shown backgrounds, fades
 * those out, returns them to Backs and makes the candidate the new shown background.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerBack : MonoBehaviour
{
    public static ManagerBack instance;
    private int index;
    public List<GameObject> Backs = new List<GameObject>();
    public List<GameObject> ChangerBack = new List<GameObject>();

    public List<GameObject> SumBacks = new List<GameObject>();

    private void Awake()
    {
        instance = this;
    }

    public void SetStart()
    {
        Backs.Clear();
        ChangerBack.Clear();
        for (int i = 0; i < SumBacks.Count; i++)
        {
            if (SumBacks[i].gameObject.tag != "back1")
            {
                SumBacks[i].gameObject.SetActive(false);
                Backs.Add(SumBacks[i].gameObject);
            }
            else
            {
                SumBacks[i].gameObject.SetActive(true);
                ChangerBack.Add(SumBacks[i].gameObject);
            }
        }
    }

    public IEnumerator RandomMap()
    {
        yield return new WaitForEndOfFrame();
        // The upper bound is exclusive, so Backs must hold at least one entry; index stays valid
        // below because faded entries are appended after it.
        index = Random.Range(0, Backs.Count);
        // Order 0 keeps the new background drawn under the old ones at order 1 while they fade.
        Backs[index].gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
        Backs[index].gameObject.SetActive(true);
        for (int i = 0; i < ChangerBack.Count; i++)
        {
            Color mau = ChangerBack[i].gameObject.GetComponent<SpriteRenderer>().color;
            for (int k = 0; k < 10; k++)
            {
                // Starting from alpha 1, ten steps of 0.1 reach about 0 over roughly one second.
                mau.a -= 0.1f;
                ChangerBack[i].gameObject.GetComponent<SpriteRenderer>().color = mau;
                yield return new WaitForSeconds(0.1f);
            }
            ChangerBack[i].SetActive(false);
            // Alpha is restored so the background is opaque when it is picked again.
            mau.a = 1;
            ChangerBack[i].gameObject.GetComponent<SpriteRenderer>().color = mau;
            ChangerBack[i].gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
            Backs.Add(ChangerBack[i]);
            ChangerBack.Remove(ChangerBack[i].gameObject);
            // The next entry has moved into place i.
            i--;
        }
        Backs[index].gameObject.GetComponent<SpriteRenderer>().sortingOrder = 1;
        ChangerBack.Add(Backs[index]);
        Backs.Remove(Backs[index]);
    }
}
