using UnityEngine;

public class HTPEnable : MonoBehaviour {
    public GameObject PanelQuit;

	// Use this for initialization
	void OnEnable () {
        // Opening this panel always hides the quit panel.
        PanelQuit.SetActive(false);
	}
}
