/*
 * Bullet subtype adding nothing; all behaviour comes from Bullet.
 */
using UnityEngine;

public class BulletAllySoldier : Bullet{
	
}
