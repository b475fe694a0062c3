/*
 * A turret enemy that registers itself with the GameManager on start and then fires on a timer.
 * Each volley aims the gun at the nearest ally in range and spawns a three-bullet spread from the
 * pool. On death it unregisters, swaps to the dead sprite, disables its gun and collider, pays
 * money and rolls for health drops.
 */
using UnityEngine;

public class Turret : CharacterData
{
    /// <summary>
    /// Shared across every turret: Start adds one and OnDeath subtracts one.
    /// </summary>
    public static int totalTurret;

    public Transform gun;
    public Sprite dieSpr;
    SpriteRenderer render;

    public float range;
    public float fireRate;
    public Transform shootPoint;

    /// <summary>
    /// Seconds left until the next volley; Init sets it to zero, so the first Update fires at once.
    /// </summary>
    float timeCount;
    bool isDie;

    public override void Init()
    {
        base.Init();
        render = GetComponent<SpriteRenderer>();
        timeCount = 0;
    }

    void Start()
    {
        totalTurret++;
        Init();

        GameManager.instance.AddEnemy(gameObject, false);
    }

    void Update()
    {
        if (!isDie)
        {
            // Adding fireRate rather than assigning it keeps the overshoot, e.g. fireRate 2 and
            // timeCount -0.05 gives 1.95.
            if (timeCount <= 0)
            {
                timeCount += fireRate;
                Fire();
            }

            timeCount -= Time.deltaTime;
        }
    }

    public void Fire()
    {
        GameObject target = GameManager.instance.FindNearestAlly(transform.position, range, true);
        if (target != null)
        {
            // For a target on the left, the angle is mirrored to 180 - angle and the gun is
            // flipped 180 degrees around Y so it faces left.
            if (target.transform.position.x < transform.position.x)
            {
                // The 0.2 upward offset aims slightly above the target's position.
                Vector3 lookDir = (target.transform.position - gun.position) + Vector3.up * 0.2f;
                float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
                gun.localRotation = Quaternion.AngleAxis(180 - angle, Vector3.forward);
                gun.localEulerAngles = new Vector3(gun.localEulerAngles.x, 180, gun.localEulerAngles.z);
            }
            else
            {
                // Clears any earlier left-facing flip before aiming to the right.
                gun.localEulerAngles = new Vector3(0, 0, 0);
                Vector3 lookDir = (target.transform.position - gun.position) + Vector3.up * 0.2f;
                float angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;
                gun.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
            }

            // One bullet goes straight and two go 25 degrees either side, each set to 10 damage.
            Transform bullet = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, gun.rotation);
            bullet.GetComponent<Bullet>().damage = 10f;
            bullet = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, gun.rotation);
            bullet.GetComponent<Bullet>().damage = 10f;
            bullet.eulerAngles += Vector3.forward * 25f;
            bullet = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, gun.rotation);
            bullet.GetComponent<Bullet>().damage = 10f;
            bullet.eulerAngles -= Vector3.forward * 25f;

            if (GameManager.instance.IsViewed(transform))
            {
                SoundManager.PlaySound("turret");
            }
        }

    }

    public override void OnDeath()
    {
        GameManager.instance.RemoveEnemy(gameObject);
        PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
        // Stops Update from firing again.
        isDie = true;
        base.OnDeath();
        render.sprite = dieSpr;
        gun.gameObject.SetActive(false);
        GetComponent<Collider2D>().enabled = false;
        totalTurret--;
        PlayerController.instance.Money += 5000;


        Drop(80f);
        Drop(80f);
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("explosion");
        }
    }

    public void Drop(float percent)
    {
        // The integer overload gives 0 to 9999, so percentRandom / 100 ranges over 0 to 99.99;
        // percent 80 passes for 8000 of those 10000 values.
        float percentRandom = Random.Range(0, 10000);
        if (percentRandom / 100 < percent)
        {
            Transform item = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("health", transform.position + Vector3.up * 0.5f, Quaternion.identity);
            item.GetComponent<Item>().Init();
        }
    }
}
