/*
 * Chases the player each frame; when hit by an object tagged "OtherObjectExplosn" it spawns a
 * short-lived explosion, and on the next Update it plays a sound and hides itself.
 */
using UnityEngine;

public class OtherObjectHit : MonoBehaviour
{
    public GameObject ExplosionPrefab;
    public AudioClip BulletSound;

    private bool exploded;

    public Transform Player;
    AudioSource source;

    /// <summary>
    /// Each Update closes half the remaining gap, so 8 units becomes 4, then 2.
    /// </summary>
    float speed = 0.5f;

    private void Start()
    {
        source = GetComponent<AudioSource>();
        exploded = false;

        // Start needs a Player-tagged object in the scene.
        Player = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {
        transform.position = Vector3.Lerp(transform.position, Player.transform.position, speed);

        if (exploded)
        {
            source.clip = BulletSound;
            // The clip plays from a point of its own, since hiding this object stops its source.
            AudioSource.PlayClipAtPoint(source.clip, transform.position);
            gameObject.SetActive(false);
            // Clearing the flag lets a reactivated object start fresh.
            exploded = false;
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "OtherObjectExplosn")
        {
            exploded = true;

            GameObject explosion = Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            Destroy(explosion, 1f);
        }
    }
}
