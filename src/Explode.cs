/*
 * Plays the assigned animator's idle state each time the object is enabled, so every reuse starts
 * the animation again.
 */
using UnityEngine;

public class Explode : MonoBehaviour {

    public Animator anim;

    void OnEnable()
    {
        anim.Play("idle");
    }
}
