/*
 * Shows one of five background variants chosen from the tag of the first entry in
 * ManagerBack.instance.ChangerBack: the tags back1 to back5 map to children 0 to 4. It hides all
 * five children first, so at most one variant is visible. Start does the first pass. OnEnable
 * repeats it on later activations, because Unity calls OnEnable before Start on the first
 * activation. If the tag matches none of the five, all five children stay hidden.
 */
using UnityEngine;

public class BoxChangerSpirte : MonoBehaviour {
    /// <summary>
    /// False until Start runs, so the first OnEnable, which comes before Start, skips its work and
    /// leaves the first pass to Start.
    /// </summary>
    private bool isstart;
    
	// Use this for initialization
	void Start () {
        isstart = true;
        // Assumes at least five children; GetChild throws past the last one.
        for (int i = 0;i < 5; i++)
        {
            if (transform.GetChild(i).gameObject.activeInHierarchy)
            {
                transform.GetChild(i).gameObject.SetActive(false);
            }
        }
        if (ManagerBack.instance.ChangerBack[0].gameObject != null)
        {
            // For example, a tag of "back3" falls through to the third branch and shows child 2.
            if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back1")
            {
                transform.GetChild(0).gameObject.SetActive(true);
            }else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back2")
            {
                transform.GetChild(1).gameObject.SetActive(true);
            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back3")
            {
                transform.GetChild(2).gameObject.SetActive(true);
            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back4")
            {
                transform.GetChild(3).gameObject.SetActive(true);
            }
            else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back5")
            {
                transform.GetChild(4).gameObject.SetActive(true);
            }

        }
	}
    private void OnEnable()
    {
        // Runs on every re-enable after the first, so the shown variant follows any change to
        // ChangerBack[0] made while this object was inactive.
        if (isstart)
        {
            for (int i = 0; i < 5; i++)
            {
                if (transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            if (ManagerBack.instance.ChangerBack[0].gameObject != null)
            {
                if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back1")
                {
                    transform.GetChild(0).gameObject.SetActive(true);
                }
                else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back2")
                {
                    transform.GetChild(1).gameObject.SetActive(true);
                }
                else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back3")
                {
                    transform.GetChild(2).gameObject.SetActive(true);
                }
                else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back4")
                {
                    transform.GetChild(3).gameObject.SetActive(true);
                }
                else if (ManagerBack.instance.ChangerBack[0].gameObject.tag == "back5")
                {
                    transform.GetChild(4).gameObject.SetActive(true);
                }

            }
        }
    }

    
}
