using UnityEngine;

/// <summary>
/// Enemy that faces and fires at the object tagged "EnemyTag" whenever it is closer than
/// PlayerDistance.
/// </summary>
public class LookAttack : MonoBehaviour {
	public static GameObject Player;
	private float Distance;
	public float PlayerDistance;
	private Animation anims;
	private bool fire;
	private bool fired;
	public GameObject BulletSpawn;
	public GameObject BulletPrefab;
	public GameObject BulletEffect;
	public GameObject ParticaleEfetPoint;
	public GameObject GetRotationPoint;
	private GameObject gameManagerObject;

	// Use this for initialization
	void Start () {
		gameManagerObject = GameObject.Find ("GameManagr");
		anims = GetComponent<Animation> ();
	}

	// Update is called once per frame
	void Update () {
		
		// Looked up again every frame; with no object carrying the tag, the next line throws.
		Player = GameObject.FindGameObjectWithTag ("EnemyTag");
		Distance = Vector3.Distance (Player.transform.position, transform.position);
		if (Distance < PlayerDistance) {
			fire = true;
			transform.LookAt (Player.transform.position);
			anims ["Shot_Rifle"].wrapMode = WrapMode.Loop;
			anims.Play ("Shot_Rifle");
			// A shot fires in the first frame whose time in the looping clip's cycle sits between
			// 0.02 and 0.09 seconds, which limits firing to one shot each cycle.
			float shotTime = anims ["Shot_Rifle"].time % anims ["Shot_Rifle"].length;
			bool shotWindow = shotTime > 0.02f && shotTime < 0.09;
			if (shotWindow && !fired) {
				gameManagerObject.GetComponent<GameManager> ().EnemySoundPlay ();
				float y = GetRotationPoint.transform.eulerAngles.y;
				float x = GetRotationPoint.transform.eulerAngles.x;
				float z = GetRotationPoint.transform.eulerAngles.z;
				GameObject bullet = Instantiate (BulletPrefab, BulletSpawn.transform.position, Quaternion.Euler (x, y, z));
				Destroy (bullet, 2f);
				GameObject effect = Instantiate (BulletEffect, ParticaleEfetPoint.transform.position, gameObject.transform.rotation);
				Destroy (effect, 1f);
			}
			fired = shotWindow;
		} else {
			fire = false;
		}

		if (!fire) {
			anims.Play ("Idle_Rifle");
		}	
	}
}
