using UnityEngine;

/// <summary>
/// The character pages: the children of content, laid left to right. Dragging moves content.
/// </summary>
public class ScrollSnapRect : MonoBehaviour {
    public static ScrollSnapRect Instance;
    public Transform content;

    void Awake()
    {
        Instance = this;
    }

    public int GetNearestPage()
    {
        int nearest = 0;
        for (int i = 1; i < content.childCount; i++)
        {
            if (Mathf.Abs(content.GetChild(i).position.x - transform.position.x) < Mathf.Abs(content.GetChild(nearest).position.x - transform.position.x))
            {
                nearest = i;
            }
        }
        return nearest;
    }
}
