/*
 * Drives a robot that idles, rechecking every half second, until
 * DamangeManagerEnemy.CheckEnemyValueLess drops below 200, then runs toward TargetPnt and finally
 * shoots at the Player. Update refreshes the distance to TargetPnt and the Player transform each
 * frame, and the coroutines read both. Each coroutine repeats by starting a new copy of itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RunFireRebot : MonoBehaviour {

	private Animation anim;
	public GameObject TargetPnt;
	public GameObject EnemyBullet;
	public GameObject BulletPoint;
	private float Distance;
	public Transform PlayerTarget;
	public float speed;
	// Use this for initialization
	void Start () {

		anim = GetComponent<Animation> ();
		StartCoroutine (StartIdle ());

	}

	IEnumerator StartIdle(){
		yield return new WaitForSeconds(0.5f);
		if(DamangeManagerEnemy.CheckEnemyValueLess <200)
		{
			StopCoroutine (StartIdle ());
			StartCoroutine (TargetPoint ());

		}else{					
			anim ["idle"].wrapMode = WrapMode.Loop;
			anim.Play ("idle");
			StartCoroutine (StartIdle ());

		}
	}
	IEnumerator TargetPoint()
	{
		yield return new WaitForSeconds (0.1f);
		// Runs in 0.1 second steps until within 2 units of TargetPnt, then switches to shooting.
		if (Distance > 2f) {
			transform.LookAt (TargetPnt.transform .position);
			anim ["run"].wrapMode = WrapMode.Loop;
			anim.Play ("run");
			run ();


			StartCoroutine (TargetPoint ());


		}else{
			StartCoroutine (ShotPlayer ());
			StopCoroutine (TargetPoint ());
		}
	}
	void run(){
		// One step each 0.1 second poll of TargetPoint, so speed is in units a second.
		transform.Translate (Vector3.forward * speed * 0.1f);
	}

	IEnumerator ShotPlayer(){
		yield return new WaitForSeconds (0f);
		transform.LookAt (PlayerTarget.transform);
		// Int Random.Range excludes 4, so shots come 1 to 3 seconds apart; each one fires a bullet
		// that is destroyed after 3 seconds.
		yield return new WaitForSeconds (Random.Range (1, 4));
		anim ["shoot"].wrapMode = WrapMode.Loop;
		anim.Play ("shoot");
		BulletInstantiate ();

		StartCoroutine (ShotPlayer ());

	}

	private void BulletInstantiate()
	{
		GameObject BulletObj = Instantiate (EnemyBullet, BulletPoint.transform.position, BulletPoint.transform.rotation);
		Destroy (BulletObj, 3f);

	}
	// Update is called once per frame
	void Update () {
		Distance = Vector3.Distance (transform.position, TargetPnt.transform.position);
		PlayerTarget = GameObject.FindWithTag ("Player").transform;
	}
}
