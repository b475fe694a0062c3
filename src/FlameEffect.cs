/*
 * Trigger area that keeps the owning FlameThrower's ListEnemy current: enemies that enter are
 * added and enemies that leave are removed. EndFlame and Deactive both just hide the object.
 */
using UnityEngine;

public class FlameEffect : MonoBehaviour {
    public FlameThrower flame;

    void EndFlame()
    {
        gameObject.SetActive(false);
    }

    public void Deactive()
    {
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.tag == "Enemy")
        {
            flame.ListEnemy.Add(coll.gameObject);
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.tag == "Enemy")
        {
            flame.ListEnemy.Remove(coll.gameObject);
        }
    }
}
