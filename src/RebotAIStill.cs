/*
 * Keeps a robot idle, rechecking every half second, until DamangeManagerEnemy.CheckEnemyValueLess
 * falls below 200. It then shoots repeatedly, spawning BulletObjt at BulletSpawnPnt, and from its
 * first shot Update turns it toward the Player-tagged object each frame. Each coroutine loops by
 * starting a fresh copy of itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RebotAIStill : MonoBehaviour {

	private Animation anim;
	public Transform Target;
	public Transform BulletSpawnPnt;
	public GameObject BulletObjt;
	bool lookAtTarget;
	private Rigidbody rigidbody;
	private float speed = 70f;
	// Use this for initialization
	void Start () {

		lookAtTarget = false;
		anim = GetComponent<Animation> ();
		StartCoroutine (StillIdle ());
		rigidbody = GetComponent<Rigidbody> ();
	}

	IEnumerator StillIdle(){
		yield return new WaitForSeconds (0.5f);
		if(DamangeManagerEnemy.CheckEnemyValueLess <200)
		{
			StopCoroutine (StillIdle ());
			StartCoroutine (ShootPlayer ());

		}else{					
			anim ["idle"].wrapMode = WrapMode.Loop;
			anim.Play ("idle");
			StartCoroutine (StillIdle ());

		}
	}
    IEnumerator ShootPlayer()
    {
        // Random.Range with int arguments excludes the maximum, so the wait is 2 or 3 seconds.
        yield return new WaitForSeconds(Random.Range(2, 4));
        transform.LookAt(Target);
        anim["shoot"].wrapMode = WrapMode.Loop;
        anim.Play("shoot");
        BulletInstantiate();
        lookAtTarget = true;
        StartCoroutine(ShootPlayer());

    }

	private void BulletInstantiate()
	{
		Instantiate (BulletObjt, BulletSpawnPnt.transform.position, BulletSpawnPnt.transform.rotation);

	}
	// Update is called once per frame
	void Update () {

		Target = GameObject.FindWithTag ("Player").transform;
		if (lookAtTarget) {
			transform.LookAt (Target);
		}
	}

}
