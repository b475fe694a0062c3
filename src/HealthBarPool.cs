/*
 * Reuses health bars: Spawn takes the first free bar from listPool and sets it up again, or
 * creates one as an NGUI child from the healthBar prefab when none is free. HealthBar.Deactive
 * puts bars back, and each bar reads the two cameras to place itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealthBarPool : MonoBehaviour {
    public Camera gameCam;
    public Camera uiCam;
    public static HealthBarPool instance;
    public List<HealthBar> listPool;
    public GameObject healthBar;
	// Use this for initialization
    void Awake()
    {
        instance = this;
        listPool = new List<HealthBar>();
    }
    public HealthBar Spawn(CharacterData data, float max, float height)
    {
        if (listPool.Count > 0)
        {
            HealthBar bar = listPool[0];
            bar.Init(data, max, height);
            listPool.RemoveAt(0);
            return bar;
        }
        else
        {
            GameObject obj = NGUITools.AddChild(gameObject, healthBar);
            obj.GetComponent<HealthBar>().Init(data, max, height);
            return obj.GetComponent<HealthBar>();
        }
    }
}
