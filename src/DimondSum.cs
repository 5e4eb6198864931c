using System.Collections.Generic;
using UnityEngine;

public class DimondSum : MonoBehaviour {
    public List<GameObject> Sum = new List<GameObject>();
    /// <summary>
    /// Each time this object is enabled, it activates every object in Sum, in list order.
    /// </summary>
    void OnEnable()
    {
        for (int i = 0;i< Sum.Count; i++)
        {
            Sum[i].gameObject.SetActive(true);
        }
    }
}
