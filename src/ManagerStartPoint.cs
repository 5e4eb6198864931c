/*
 * Every frame, also in the editor, copies each Box entry's position onto the PointMove entry at
 * the same index; Box needs at least as many entries.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class ManagerStartPoint : MonoBehaviour
{
    public List<GameObject> Box = new List<GameObject>();
    public List<GameObject> PointMove = new List<GameObject>();
  

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < PointMove.Count; i++)
        {
            
            PointMove[i].gameObject.transform.position = Box[i].gameObject.transform.position;
        }
    }
}
