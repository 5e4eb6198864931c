/*
 * Counts a collected diamond in the saved preferences, writing them at once, and moves one shared
 * coin object from the pickup point to ManagerScore's coin point over half a second before hiding
 * it.
 */
using System.Collections;
using UnityEngine;

public class MovePartical : MonoBehaviour {
    public static MovePartical instance;
    public GameObject coin;
    float timefly = 0.5f;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Counts one diamond and flies the coin from p to the diamond counter.
    /// </summary>
    public void CoinFly(Transform p)
    {
        ManagerSound.instance.PlayCoin();
        PlayerPrefs.SetInt("dimond", PlayerPrefs.GetInt("dimond") + 1);
        PlayerPrefs.Save();
        coin.transform.position = p.position;
        coin.SetActive(true);
        StartCoroutine(Fly(p.position));
    }

    IEnumerator Fly(Vector3 start)
    {
        for (float t = 0; t < timefly; t += Time.deltaTime)
        {
            // The target is read each frame, so it follows the camera; at t = 0.25 the coin is
            // half way.
            coin.transform.position = start + (ManagerScore.intance.pointSetCoin.position - start) * (t / timefly);
            yield return null;
        }
        coin.SetActive(false);
    }
}
