/*
 * Moves the bullet forward along its local axis at 10 units per second each frame, casts a 7-unit
 * ray ahead, and destroys BulletObject when it enters a trigger tagged Building.
 */
using UnityEngine;

public class EnemyBullet : MonoBehaviour
{
    public static Transform Player;
    public GameObject BulletObject;

	void Start ()
    {

    }
	
	void Update ()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * 10);

        RaycastHit hit;
        Ray ray = new Ray(transform.position, transform.forward);
        Debug.DrawRay(transform.position, Vector3.forward * 7f);
        if (Physics.Raycast(ray, out hit, 7f))
        {

        }
	}

    private void OnTriggerEnter(Collider collision)
    {
        if(collision.gameObject.tag=="Building")
        {
            Destroy(BulletObject);
           
        }

    }
}
