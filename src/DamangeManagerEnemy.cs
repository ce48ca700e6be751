using UnityEngine;

/// <summary>
/// An enemy's health. HitBody2 hands each bullet's damage here. At 0 or less the enemy dies: it
/// counts once in GameManager.EnemysCount and its object is destroyed.
/// </summary>
public class DamangeManagerEnemy : MonoBehaviour {

	public int Health = 200;
	/// <summary>
	/// The health of the last enemy hurt. The robots wake once it is under 200; every enemy that
	/// starts sets it back to 200, since statics outlive a scene load.
	/// </summary>
	public static int CheckEnemyValueLess = 200;

	void Start () {
		CheckEnemyValueLess = 200;
	}

	public void ApplyDamage (int damage, Vector3 force, float distance, int suffix) {
		// A dead enemy stays until the end of the frame; a second bullet must not count it again.
		if (Health <= 0)
			return;
		Health -= damage;
		CheckEnemyValueLess = Health;
		if (Health <= 0) {
			GameManager.EnemysCount++;
			Destroy (gameObject);
		}
	}
}
