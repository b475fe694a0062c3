/*
 * Tracks a character's health, clamped at zero, and flashes the object red on each hit. A drop in
 * health while isShowHealth is false asks the health bar pool to spawn a bar. Health reaching zero
 * calls the overridable OnDeath.
 */
using UnityEngine;

public class CharacterData : MonoBehaviour
{
	public float healthMax;

	public float height;

	public bool isShowHealth;

	private float health;

	private int id;

	public float Health
	{
		get
		{
			return health;
		}
		set
		{
			if (health > value && isShowHealth == false) 
			{
				HealthBarPool.instance.Spawn(this, healthMax, height);
			}

			health = value;	
			health = Mathf.Max(health, 0f);
		}
	}

	public virtual void Init()
	{
		Health = healthMax;
		isShowHealth = false;
	}

	private void Start()
	{
	}

	public virtual void OnDeath()
	{
	}

	public virtual void GetDamage(float damage)
	{
		// Cancelling the previous tween stops overlapping hits from fighting over the colour.
		LeanTween.cancel(id);

		LTDescr anim = LeanTween.color(gameObject, Color.red, 0.2f)
			.setOnComplete(() => 
			{
				LeanTween.color(gameObject, Color.white, 0.2f);
			});

		id = anim.id;

		Health -= damage;

		if (Health <= 0)
		{
			OnDeath();
		}
	}
}
