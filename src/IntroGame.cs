/*
 * When a collider tagged "player" enters this trigger, it calls Player.Instance.IntroGame.
 */
using UnityEngine;

public class IntroGame : MonoBehaviour {
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "player")
        {
            Player.Instance.IntroGame();
        }
    }
}
