/*
 * As soon as it starts, this script sends its ten pieces apart by giving each one a fixed launch
 * velocity. BoxEX[0] gets e1, and so on up to BoxEX[9], which gets e10. BoxEX needs at least ten
 * entries, each with a Rigidbody2D; otherwise the indexing or the velocity assignment throws.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ex : MonoBehaviour {
    Rigidbody2D rb;
    public Vector2 e1;
    public Vector2 e2;
    public Vector2 e3;
    public Vector2 e4;
    public Vector2 e5;
    public Vector2 e6;
    public Vector2 e7;
    public Vector2 e8;
    public Vector2 e9;
    public Vector2 e10;
    public List<GameObject> BoxEX = new List<GameObject>();
	// Use this for initialization
	void Start () {
        Explosion();
	}
    void Explosion()
    {
        // Velocity is set once only; gravity and collisions then move each piece on its own.
        BoxEX[0].gameObject.GetComponent<Rigidbody2D>().velocity = e1;
        BoxEX[1].gameObject.GetComponent<Rigidbody2D>().velocity = e2;
        BoxEX[2].gameObject.GetComponent<Rigidbody2D>().velocity = e3;
        BoxEX[3].gameObject.GetComponent<Rigidbody2D>().velocity = e4;
        BoxEX[4].gameObject.GetComponent<Rigidbody2D>().velocity = e5;
        BoxEX[5].gameObject.GetComponent<Rigidbody2D>().velocity = e6;
        BoxEX[6].gameObject.GetComponent<Rigidbody2D>().velocity = e7;
        BoxEX[7].gameObject.GetComponent<Rigidbody2D>().velocity = e8;
        BoxEX[8].gameObject.GetComponent<Rigidbody2D>().velocity = e9;
        BoxEX[9].gameObject.GetComponent<Rigidbody2D>().velocity = e10;
    }
}
