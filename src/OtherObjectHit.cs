using UnityEngine;

public class OtherObjectHit : MonoBehaviour
{
    public GameObject ExplosionPrefab;
    public AudioClip BulletSound;

    private bool Audio;

    public Transform Player;
    AudioSource source;

    float speed = 0.5f;

    private void Start()
    {
        source = GetComponent<AudioSource>();
        Audio = false;

        Player = GameObject.FindWithTag("Player").transform;
    }

    void Update()
    {
        // Covers half the remaining gap every frame, so the approach slows near the player and its
        // pace depends on frame rate.
        transform.position = Vector3.Lerp(transform.position, Player.transform.position, speed);

        if (Audio)
        {
            source.clip = BulletSound;
            // The clip plays from a point of its own, since hiding this object stops its source.
            AudioSource.PlayClipAtPoint(source.clip, transform.position);
            gameObject.SetActive(false);
            Audio = false;
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "OtherObjectExplosn")
        {
            // The sound plays and the object hides in the next Update, not here.
            Audio = true;

            GameObject explosion = Instantiate(ExplosionPrefab, transform.position, transform.rotation);
            Destroy(explosion, 1f);
        }
    }
}
