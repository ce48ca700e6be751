/*
 * Walks an enemy through WayPoints 0 to 2 in 0.1 second steps, advancing when within minmDistance
 * of the current point, then switches to LookPlayer. LookPlayer turns it toward target each second
 * and fires a bullet. Start takes target from the Player tag, but Update replaces it every frame
 * with the Cube-tagged object, so facing and distance follow that object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaypontTargetPlyr : MonoBehaviour {

	public Transform[] WayPoints;
	bool rand;
	public Transform target;
	int wayPointIndex;
	public float minmDistance;
	private float playerDistance;
	public float speed;
	private Animation anim;
	bool go = true;
	public GameObject Bullet;
	public GameObject BulletInstantiPont;
	// Use this for initialization
	void Start () {
		rand = false;
		anim = GetComponent<Animation> ();
		StartCoroutine (Waypoint());
		target = GameObject.FindGameObjectWithTag ("Player").transform;

	}

	IEnumerator Waypoint()
	{
		yield return new WaitForSeconds (0.1f);
		// The coroutine restarts only while wayPointIndex is below 3, so this read stays within
		// the first three waypoints.
		float dist = Vector3.Distance (gameObject.transform.position, WayPoints [wayPointIndex].transform.position);
		if (go) {
			// Reaching point 2 increments the index to 3, move then faces target instead, and the
			// check below hands over to LookPlayer.
			if (dist > minmDistance && wayPointIndex < 3) {
				
				move ();
				StartCoroutine (Waypoint());
			}
			else if (!rand ) {
				wayPointIndex++;
				move ();
				if (wayPointIndex < 3) {
					StartCoroutine (Waypoint());
				}

			} 


		}
		if(wayPointIndex >=3){
			go = false;
			StopCoroutine (Waypoint());
			StartCoroutine (LookPlayer ());
		}
	}
	public void move()
	{
		anim.Play ("run");
		if (wayPointIndex < 3) {
			
			gameObject.transform.LookAt (WayPoints [wayPointIndex].transform.position);
			// One step each 0.1 s poll of Waypoint, so speed is in units a second.
			gameObject.transform.position += gameObject.transform.forward * speed * 0.1f;
		} else {
			transform.LookAt (target);
		}
	}

	/// <summary>
	/// Repeats every second; since wayPointIndex is 3 by now, move only faces target before the
	/// shot.
	/// </summary>
	IEnumerator LookPlayer(){
		yield return new WaitForSeconds (1f);
		move ();
		StartCoroutine (LookPlayer ());
		ShotAnim ();
	}
	void ShotAnim()
	{
		anim["shoot"].wrapMode = WrapMode.Loop;
		anim.Play ("shoot");
		Instantiate (Bullet, BulletInstantiPont.transform.position, BulletInstantiPont.transform.rotation);
	}

	IEnumerator FirePlayer(){
		yield return new WaitForSeconds (1f);
		if (playerDistance <= 7f) {
			
			ShotAnim ();
			anim.Play ("shoot");
			Debug.Log ("sgrfdg");
			StartCoroutine (FirePlayer ());
		} 

	}

	// Update is called once per frame
	void Update () {
		target =	GameObject.FindGameObjectWithTag ("Cube").transform;
		playerDistance = Vector3.Distance (gameObject.transform.position, target.transform.position);
	}
}
