/*
 * Screen-space health bar that follows a CharacterData. Init binds the character and its maximum
 * health, shows the bar and schedules it to hide after two seconds. Each Update projects the
 * character's position plus height through the game camera into the UI camera and resizes the bar,
 * and Deactive returns it to HealthBarPool's free list.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour
{
    public UISprite progress;
    CharacterData data;
    float healthMax;
    float height;
    public void Init(CharacterData aData, float pHealthMax, float pHeight)
    {
        data = aData;
        healthMax = pHealthMax;
        // Full health is 150 pixels wide; 30 of 100 health gives 45.
        progress.width = (int)(150f * (aData.Health / healthMax));
        gameObject.SetActive(true);
        data.isShowHealth = true;
        // Cancelling first restarts the two-second timer when a bar that is still showing is set
        // up again.
        CancelInvoke("Deactive");
        Invoke("Deactive", 2f);
        height = pHeight;
    }
    public void Deactive()
    {
        // The active check keeps a bar from being added to the pool twice.
        if (gameObject.activeSelf)
        {
            data.isShowHealth = false;
            gameObject.SetActive(false);
            HealthBarPool.instance.listPool.Add(this);
        }
    }

    void Update()
    {
        Vector3 screenPos = HealthBarPool.instance.gameCam.WorldToScreenPoint(data.transform.position + Vector3.up * height);
        Vector3 pos = HealthBarPool.instance.uiCam.ScreenToWorldPoint(screenPos);
        transform.position = pos;
        if(data.Health<=0)
        {
            Deactive();
        }
        else
        {
            progress.width = (int)(150f * (data.Health / healthMax));
        }
    }
}
