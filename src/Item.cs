/*
 * Pickup spawned from the "Bullet" pool that, on Init, randomly becomes HEALTH or ARMOR with the
 * matching icon, is tossed upward with a small sideways speed, and then fades until it despawns
 * itself.
 */
using UnityEngine;

public class Item : MonoBehaviour {

    public enum TYPE
    {
        HEALTH,
        ARMOR
    }
    public Sprite[] icon;
    public TYPE type;
    SpriteRenderer spr;
    float timeCount = 255f;
    void Start()
    {
       
        if (spr == null)
        {
            spr = GetComponent<SpriteRenderer>();
        }
    }

    public void Init()
    {
        if (spr == null)
        {
            spr = GetComponent<SpriteRenderer>();
        }
        // With int arguments Random.Range gives 0 or 1, matching the two TYPE values and the first
        // two icons.
        int rand = Random.Range(0, 2);
        type = (TYPE)rand;
        GetComponent<SpriteRenderer>().sprite = icon[rand];
        GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-1f, 1f), Random.Range(1f, 2f));
        spr.color = Color.white;
        timeCount = 255;
    }
    void Update()
    {
        // Alpha starts at 255 and falls 30 per second, so the item fades over about 8.5 seconds
        // before Deactive.
        timeCount -= 30 * Time.deltaTime;
        if (timeCount >= 0)
        {
            spr.color = new Color32(255, 255, 255, (byte)timeCount);
        }
        else
        Deactive();
    }

    public void Deactive()
    {
        // The active check keeps an item that is already back in the pool from being despawned
        // again.
        if (gameObject.activeSelf)
        {
            PathologicalGames.PoolManager.Pools["Bullet"].Despawn(transform);
        }
    }
}
