/*
 * Each enable moves child 0 to where child 1 sits and activates child 0.
 */
using UnityEngine;

public class Dimond : MonoBehaviour {

    void OnEnable()
    {
        transform.GetChild(0).gameObject.transform.position = transform.GetChild(1).gameObject.transform.position;
        transform.GetChild(0).gameObject.SetActive(true);
    }
}
