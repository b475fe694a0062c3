/*
 * Scene controller reached through the static instance. It keeps ground and flying lists of
 * enemies and allies that characters join and leave, and answers range queries over them; the
 * player is included in the ally queries on its own distance test. Every five seconds Update
 * spawns a random enemy type at each spawn point, and it ends the battle once either turret count
 * reaches zero, with victory taking priority when both do in the same frame. Pause, continue and
 * menu set Time.timeScale, and BuyAlly spends the largest price the ally buttons return.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class GameManager : MonoBehaviour
{
    public static int mapIndex = 0;
    public static float ScreenW;
    public static float ScreenH;

    GameObject mainCam;

    bool isGameOver = false;
    public bool IsGameOver { get { return isGameOver; } }
    public static GameManager instance;
    public List<GameObject> listEnemy;
    public List<GameObject> listAlly;
    public List<GameObject> listEnemyFly;
    public List<GameObject> listAllyFly;
    public Transform[] enemyPoint;
    public Transform[] allyPoint;
    public string[] listEnemyType;
    public AllyButton[] listAllyBt;
    public GameObject gameOver;
    public GameObject victory;
    public GameObject pause;

    float timeCount = 0;

    void Awake()
    {
        // The lists are built in Awake so AddEnemy and AddAlly calls from characters' Init find
        // them ready.
        instance = this;
        listEnemy = new List<GameObject>();
        listAlly = new List<GameObject>();
        listEnemyFly = new List<GameObject>();
        listAllyFly = new List<GameObject>();
        // The turret counts are static, so each battle starts them again; the turrets' Start counts
        // them after this.
        Turret.totalTurret = 0;
        TurretAlly.totalTurret = 0;
        mainCam = Camera.main.gameObject;
        // Native resolution divided by 120 gives the screen size in world units, which IsViewed
        // uses.
        ScreenW = mainCam.GetComponent<tk2dCamera>().nativeResolutionWidth / 120;
        ScreenH = mainCam.GetComponent<tk2dCamera>().nativeResolutionHeight / 120;

        SoundManager.PlaySound("jungleBGM");
    }

    public bool IsViewed(Transform aTrans)
    {
        // True when the object is at most half a screen plus 2 units right of the camera centre;
        // with ScreenW 10 the limit is 7 units. Any object left of the camera passes.
        return aTrans.position.x - mainCam.transform.position.x <= (ScreenW + 4f)/2;
    }

    public void UpdateAllyBt()
    {
        for (int i = 0; i < listAllyBt.Length;i++)
        {
            listAllyBt[i].DoUpdate();
        }
    }
	void Start () {
	
	}

    #region ENEMY
    public void AddEnemy(GameObject obj,bool flyObj = false)
    {
        // Flying objects are added without a duplicate check; ground objects are added only once.
        if (flyObj) listEnemyFly.Add(obj);
        else if (!listEnemy.Contains(obj)) listEnemy.Add(obj);
    }

    public void RemoveEnemy(GameObject obj)
    {
        // The ground list is checked first, otherwise the fly list is tried; an object in neither
        // is ignored.
        if (listEnemy.Contains(obj)) listEnemy.Remove(obj);
        else listEnemyFly.Remove(obj);
    }

    #endregion
    #region PLAYER

    public void AddAlly(GameObject obj, bool flyObj = false)
    {
        if (flyObj) listAllyFly.Add(obj);
        else if(!listAlly.Contains(obj)) listAlly.Add(obj);
    }

    public void RemoveAlly(GameObject obj)
    {
        if (listAlly.Contains(obj)) listAlly.Remove(obj);
        else listAllyFly.Remove(obj);
    }
    #endregion
    #region Method
    public GameObject FindNearestEnemy(Vector3 pos, float range, bool fly = false)
    {
        // The search radius shrinks to each closer hit, so the result is the closest enemy
        // strictly inside range, or null.
        float nearestRange = range;
        GameObject ret = null;
        for (int i = 0; i < listEnemy.Count; i++)
        {

            if (Vector3.Distance(listEnemy[i].transform.position, pos) < nearestRange)
            {
                nearestRange = Vector3.Distance(listEnemy[i].transform.position, pos);
                ret = listEnemy[i];
            }
        }
        // Flying enemies count only when fly is true, and compete with ground ones on the same
        // shrinking radius.
        if (fly)
        {
            for (int i = 0; i < listEnemyFly.Count; i++)
            {
                if (Vector3.Distance(listEnemyFly[i].transform.position, pos) < nearestRange)
                {
                    nearestRange = Vector3.Distance(listEnemyFly[i].transform.position, pos);
                    ret = listEnemyFly[i];
                }
            }
        }
        return ret;
    }

    public List<GameObject> FindNearestEnemies(Vector3 pos, float range, bool fly = false)
    {
        // nearestRange never changes here, so every enemy strictly inside range is returned,
        // unsorted.
        float nearestRange = range;
        List<GameObject> ret = new List<GameObject>();
        for (int i = 0; i < listEnemy.Count; i++)
        {

            if (Vector3.Distance(listEnemy[i].transform.position, pos) < nearestRange)
            {
                ret.Add(listEnemy[i]);
            }
        }
        if (fly)
        {
            for (int i = 0; i < listEnemyFly.Count; i++)
            {
                if (Vector3.Distance(listEnemyFly[i].transform.position, pos) < nearestRange)
                {
                    ret.Add(listEnemyFly[i]);
                }
            }
        }
        return ret;
    }

    public GameObject FindNearestAlly(Vector3 pos, float range, bool fly = false)
    {
        // The player is returned whenever it is in range, even if an ally is closer.
        if (Vector3.Distance(PlayerController.instance.transform.position, pos) < range)
        {
            return PlayerController.instance.gameObject;
        }
        float nearestRange = range;
        GameObject ret = null;
        for (int i = 0; i < listAlly.Count; i++)
        {
            if (Vector3.Distance(listAlly[i].transform.position, pos) < nearestRange)
            {
                nearestRange = Vector3.Distance(listAlly[i].transform.position, pos);
                ret = listAlly[i];
            }
        }
        if (fly)
        {
            for (int i = 0; i < listAllyFly.Count; i++)
            {
                if (Vector3.Distance(listAllyFly[i].transform.position, pos) < nearestRange)
                {
                    nearestRange = Vector3.Distance(listAllyFly[i].transform.position, pos);
                    ret = listAllyFly[i];
                }
            }
        }
        return ret;
    }
    public void OnPause()
    {
        // Time.deltaTime becomes 0, which freezes every timer here and in the characters.
        Time.timeScale = 0;
        pause.SetActive(true);
    }
    public void OnMenu()
    {
        Time.timeScale = 1;
        // Time.timeScale is global, so it is restored before leaving for the menu scene.
        Application.LoadLevel("Menu");
    }
    public void OnContinue()
    {
        Time.timeScale = 1;
        pause.SetActive(false);
    }
    public List<GameObject> FindNearestAllies(Vector3 pos, float range, bool fly = false)
    {
        float nearestRange = range;
        List<GameObject> ret = new List<GameObject>();
        // The player is added on its own distance test, ahead of the allies.
        if (Vector3.Distance(PlayerController.instance.transform.position, pos) < range)
        {
            ret.Add(PlayerController.instance.gameObject);
        }
        for (int i = 0; i < listAlly.Count; i++)
        {
            if (Vector3.Distance(listAlly[i].transform.position, pos) < nearestRange)
            {
                ret.Add(listAlly[i]);
            }
        }
        if (fly)
        {
            for (int i = 0; i < listAllyFly.Count; i++)
            {
                if (Vector3.Distance(listAllyFly[i].transform.position, pos) < nearestRange)
                {
                    ret.Add(listAllyFly[i]);
                }
            }
        }
        return ret;
    }
    #endregion
	// Update is called once per frame
	void Update () {
        timeCount += Time.deltaTime;
        // Subtracting 5 keeps the remainder, so waves come every five seconds on average.
        if(timeCount >= 5f)
        {
            timeCount -= 5f;
            for (int i = 0; i < enemyPoint.Length; i++)
            {
                // Each spawn point gets its own random type from listEnemyType, and Init is called
                // on every enemy spawned.
                Transform aEnemy = PoolManager.Pools["Enemy"].Spawn(listEnemyType[Random.Range(0, listEnemyType.Length)], enemyPoint[i].position,Quaternion.identity);
                aEnemy.GetComponent<CharacterData>().Init();
            }
        }
        if(Input.GetKeyDown(KeyCode.Space))
        {
            BuyAlly();
        }

        if(Turret.totalTurret <= 0 && !IsGameOver)
        {
            isGameOver = true;
            Victory();
        }
        if(TurretAlly.totalTurret <= 0 && !IsGameOver)
        {
            isGameOver = true;
            GameOver();
        }
	}

    public void BuyAlly()
    {
        // Button i is passed i * 4 (0, 4, 8, ...), and only the largest value the buttons return
        // is taken from Money.
        int max = 0;
        for (int i = 0; i < listAllyBt.Length; i++)
        {
            max = Mathf.Max(max, listAllyBt[i].Bought(i * 4));
        }
        PlayerController.instance.Money -= max;
        // Hides the guide on a buy if it is still showing.
        if(guide != null && guide.activeInHierarchy)
        {
            guide.SetActive(false);
        }
    }

    public void GameOver()
    {
        Time.timeScale = 0;
        gameOver.SetActive(true);
    }
    public void Victory()
    {
        Time.timeScale = 0;
        victory.SetActive(true);
        // Saves the next map index under "map" in PlayerPrefs.
        PlayerPrefs.SetInt("map", mapIndex + 1);
    }

    public GameObject guide;
}
