/*
 * Moves the camera to follow Player on the x axis, offset by distance, until DelayTimer sets
 * iscamera and freezes it. Shake jitters mainCamera every 0.01 seconds for the given length and
 * then snaps its local position to zero. Awake stores the last awoken copy in Instance and falls
 * back to Camera.main when no camera is assigned.
 */
using UnityEngine;

public class CameraFllow : MonoBehaviour {
    public static CameraFllow Instance;
    public GameObject Player;
    public Camera mainCamera;
    float shakeamount;
    public float distance;
    public bool iscamera;

    void Awake()
    {
        Instance = this;
        if (mainCamera == null)
        {
            mainCamera = Camera.main;
        }
        
    }
	
	// Update is called once per frame
	void Update () {
        if (!iscamera)
        {
            this.transform.position = new Vector3(Player.transform.position.x + distance, transform.position.y, transform.position.z);
        }
	}
    public void DelayTimer()
    {
        iscamera = true;
    }
    public void Shake(float amt, float lenght)
    {
        shakeamount = amt;
        // Zero delay makes the first jitter happen at once; the repeat keeps going until StopShake
        // cancels it.
        InvokeRepeating("BegineShake", 0, 0.01f);
        Invoke("StopShake", lenght);
    }
    void BegineShake()
    {
        if (shakeamount > 0)
        {
            Vector3 CameraPos = mainCamera.transform.position;
            // Uniform in [-amt, amt], so amt 0.1 gives -0.1 to 0.1.
            float offsetX = Random.value * shakeamount * 2 - shakeamount;
            float offsetY = Random.value * shakeamount * 2 - shakeamount;
            // Offsets add to the already shaken position, so the drift builds up across calls
            // until StopShake resets it.
            CameraPos.x += offsetX;
            CameraPos.y += offsetY;
            mainCamera.transform.position = CameraPos;
        }
    }
    
    void StopShake()
    {
        CancelInvoke("BegineShake");
        mainCamera.transform.localPosition = Vector3.zero;
    }
    
    
}
