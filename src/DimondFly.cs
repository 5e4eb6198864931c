/*
 * Runs a collectible's short flight and hand-off. FlyCoin gives the object a Rigidbody2D and a
 * launch velocity. The velocity is (2.4, 7.2) on the "dimond2" sorting layer when
 * Player.Instance.NPlayer is active; otherwise it is (1.5, -2.5) with a 0.5 second delay. Once
 * isfly is true, Update counts past timedelay, then removes the body and passes the transform to
 * MovePartical.instance.CoinFly. It then makes the sprite transparent and deactivates the object.
 * OnEnable re-enables the collider and restores full opacity and the "dimond" layer for reuse.
 */
using UnityEngine;

public class DimondFly : MonoBehaviour {
    public SpriteRenderer sp;
    Color mau;
    public bool isfly;
    /// <summary>
    /// isfly is public and not set in this class; the countdown runs only once it is true.
    /// </summary>
    float timcount;
    float timedelay = 1;
    Vector2 dir = new Vector2(2, 6);
    Vector2 dir1 = new Vector2(3, -5);

    // Use this for initialization
    void Awake()
    {
        sp = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        // Cached colour: SetLayerEnble and SetDis change only its alpha, so the rest of the tint
        // is kept from Awake.
        mau = transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color;
    }
    void OnEnable()
    {
        this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        SetLayerEnble();
    }
    // Update is called once per frame
    void Update()
    {
        if (isfly)
        {
            timcount += Time.deltaTime;
            if (timcount > timedelay)
            {
                isfly = false;
                timcount = 0;
                // The body is removed rather than kept, so the next FlyCoin call adds a fresh one.
                if (this.gameObject.GetComponent<Rigidbody2D>())
                {
                    Destroy(this.gameObject.GetComponent<Rigidbody2D>());
                }
                MovePartical.instance.CoinFly(this.gameObject.transform);
                SetDis();
                this.gameObject.SetActive(false);
            }
        }
    }
    public void FlyCoin()
    {
        if (!this.gameObject.GetComponent<Rigidbody2D>())
        {
            this.gameObject.AddComponent<Rigidbody2D>();
        }
        if (Player.Instance.NPlayer.activeInHierarchy)
        {
            SetLayer();
            this.gameObject.GetComponent<Rigidbody2D>().velocity = dir * (1.2f);
        }
        else
        {
            // This value is not set back to 1 here, so later flights of the same object also use
            // 0.5 seconds.
            timedelay = 0.5f;
            this.gameObject.GetComponent<Rigidbody2D>().velocity = dir1 * (0.5f);
        }
    }
   
    public void SetLayer()
    {
        sp.sortingLayerName = "dimond2";
    }
    public void SetLayerEnble()
    {
        mau.a = 1;
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = mau;
        if (sp.sortingLayerName != "dimond")
        {
            sp.sortingLayerName = "dimond"; 
        }
    }
    void SetDis()
    {
        mau.a = 0;
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().color = mau;
    }
}
