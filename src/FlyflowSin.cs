/*
 * Moves the object steadily along its right direction while it bobs along its starting up axis.
 * pos tracks the straight path, and each frame adds a sine offset on top of it.
 */
using UnityEngine;

public class FlyflowSin : MonoBehaviour {
    public float MoveSpeed;
    private Vector3 axis;
    private Vector3 pos;
    public float TimeDeath = 10;
    public float frequency = 20; 
    public float magnitude = 0.5f;
	// Use this for initialization
	void Start () {
        pos = transform.position;
        axis = transform.up;
	}
	
	// Update is called once per frame
	void Update () {
        pos += transform.right * Time.deltaTime * MoveSpeed;
        // With magnitude 0.5 the offset swings between -0.5 and 0.5. Time.time is the time since
        // the game started, so the phase depends on when the object appeared.
        transform.localPosition = pos + axis * Mathf.Sin(Time.time * frequency) * magnitude;
	}
}
