/*
 * Passes a bullet hit on this body part to the enemy's damage manager, scaled by DamageMult and
 * tagged with Suffix, then runs the base hit handling.
 */
using UnityEngine;

[RequireComponent (typeof(CapsuleCollider))]
public class HitBody2 : AS_BulletHiter {

	public int Suffix;
	public DamangeManagerEnemy damageManage;
	public float DamageMult = 1f;
	// Use this for initialization
	void Start () {

		if (damageManage == null) {
				damageManage = RootObject.GetComponent<DamangeManagerEnemy> ();
			}
	}
	public override void OnHit (RaycastHit hit, AS_Bullet bullet) {
		
		float distance = Vector3.Distance (bullet.pointShoot, hit.point);
		if (damageManage) {
			// The int cast truncates the product, so 35 × 1.5 = 52.5 becomes 52.
			int Damage = (int)(bullet.Damage * DamageMult);
			damageManage.ApplyDamage (Damage, bullet.transform.forward * bullet.HitForce, distance, Suffix);
		}
		base.OnHit (hit, bullet);
	}
}
