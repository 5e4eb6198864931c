using UnityEngine;

public class Bong : MonoBehaviour {
    public GameObject UPlayer;
    
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (UPlayer.activeInHierarchy)
        {
            // Follows the player 0.2 units to the left, keeping y and setting z to 0.
            transform.position = new Vector3(UPlayer.gameObject.transform.position.x - 0.2f,transform.position.y);
        }
	}
}
