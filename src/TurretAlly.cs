/*
 * An allied turret that, while alive, aims its gun at the nearest enemy in range and fires a
 * pooled three-bullet spread on a timer. Start adds it to the static turret count, initialises it
 * and registers it with GameManager as an ally. Update runs the fire timer, and OnDeath
 * unregisters it, swaps in the dead sprite and sets isDie so firing stops.
 */
using UnityEngine;

public class TurretAlly : CharacterData {

	//Static
	public static int totalTurret;

	//Turret parameter
	public Transform gun;
	public Sprite dieSpr;
	private SpriteRenderer render;
	public float range;
	public float fireRate;
	public Transform shootPoint;

	//Private
	private float timeCount;

	//Turret status
	private bool isDie;

	public override void Init(){
		base.Init();
		render = GetComponent<SpriteRenderer>();
		// Zero lets the first Update fire at once.
		timeCount = 0;
	}

	void Start(){
		totalTurret += 1;
		Init();
		GameManager.instance.AddAlly(this.gameObject, false);
	}

	void Update(){
		if(!isDie){
			// Adding fireRate rather than resetting keeps any overshoot; with fireRate 0.5 it
			// fires at once, then again after 0.5 seconds have drained. The timer restarts even
			// when Fire finds no enemy.
			if(timeCount <= 0){
				timeCount += fireRate;
				Fire();
			}
			timeCount -= Time.deltaTime;
		}
	}

	public void Fire(){
		GameObject nearestEnemy = GameManager.instance.FindNearestEnemy(transform.position, range, true);
		if(nearestEnemy != null){
			Vector3 dir;
			float angle;
			// For an enemy on the left the gun is turned 180 degrees about Y and the angle
			// mirrored, so it points left without flipping upside down; the 0.2 upward offset aims
			// slightly above the enemy's position.
			if(nearestEnemy.transform.position.x < transform.position.x){
				dir = nearestEnemy.transform.position - gun.position + (Vector3.up * 0.2f);
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				gun.localRotation = Quaternion.AngleAxis(180f - angle,Vector3.forward);
				gun.localEulerAngles = new Vector3(gun.localEulerAngles.x, 180, gun.localEulerAngles.z);
			}else{
				gun.localEulerAngles = new Vector3(0, 0, 0);
				dir = nearestEnemy.transform.position - gun.position + (Vector3.up * 0.2f);
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				gun.localRotation = Quaternion.AngleAxis(angle,Vector3.forward);
			}

			// Three bullets of damage 4: one along the gun and two turned 25 degrees either way
			// about Z.
			Transform bulletTran = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", 
			                                                         shootPoint.position, 
			                                                         gun.rotation);
			bulletTran.GetComponent<Bullet>().damage = 4;
			bulletTran = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", 
			                                                         shootPoint.position, 
			                                                         gun.rotation);
			bulletTran.GetComponent<Bullet>().damage = 4;
			bulletTran.eulerAngles += Vector3.forward * 25;
			bulletTran = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", 
			                                                         shootPoint.position, 
			                                                         gun.rotation);
			bulletTran.GetComponent<Bullet>().damage = 4;
			bulletTran.eulerAngles -= Vector3.forward * 25;
			if(GameManager.instance.IsViewed(transform)){
				SoundManager.PlaySound("turret");
			}
		}
	}

	public override void OnDeath(){
		GameManager.instance.RemoveAlly(this.gameObject);
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion",transform.position, Quaternion.identity);
		// Setting isDie keeps Update from firing again.
		isDie = true;
		base.OnDeath();

		render.sprite = dieSpr;
		gun.gameObject.SetActive(false);
		// Disabling the collider and lowering the static count finish taking the turret out of
		// play.
		GetComponent<Collider2D>().enabled = false;
		totalTurret -= 1;
		if(GameManager.instance.IsViewed(transform)){
			SoundManager.PlaySound("explosion");
		}
	}


}
