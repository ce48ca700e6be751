/*
 * Drives one rifle enemy through two modes that share the EnemyStates value. First, StartIdle
 * polls every 0.4 s until the player is within EnemyDistanceValue while TriggerCollder.countValue
 * is below 2. NearPlayerAttack then polls every 0.1 s, walking to TargetFirePosition[0] or [1]. On
 * arrival BulletInstantiate fires two shots and sends the enemy to the other spot. Separately,
 * once countValue reaches 2 and the player is within 10 units, Update sets NotW0rk, which stops
 * the Idle and NearPlayer polls from rescheduling, then chases and shoots each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyRunAttack : MonoBehaviour
{
    /// <summary>
    /// Indices 0 and 1 are the two firing spots read by LookAtFirst and LookAtSecond, so at least
    /// two entries are needed.
    /// </summary>
    public Transform[] TargetFirePosition;
    Animation anim;
    float movespeed=3f;
    /// <summary>
    /// Set true on reaching a firing spot so run() stops stepping forward.
    /// </summary>
    bool NotRunning;
    bool NextMove;
    bool Run;
    float firstSpotDistance;
    float secondSpotDistance;
    /// <summary>
    /// Static, so all instances share one target; Update refreshes it each frame from the first
    /// object tagged EnemyTag, before StartIdle first reads it after 0.4 s.
    /// </summary>
    public static Transform Player;
    float playerDistance;
    public bool FollowPlayer;
    public bool followPlayerAttacks;
    float DistanceEnemy;
    public float FireTime = 4f;
    public GameObject BulletSpawn;
    public GameObject BulletPrefab;
    public GameObject BulletEffect;
    public GameObject ParticaleEfetPoint;
    public Transform GetRotation;
    /// <summary>
    /// Whether the previous ShootAtPlayer call fell inside the shot window; a bullet spawns only
    /// when this frame is in the window and the previous one was not.
    /// </summary>
    bool fired;
    public float EnemyDistanceValue;
    EnemyState EnemyStates;
    /// <summary>
    /// Counts BulletInstantiate passes at the current spot: passes 1 and 2 fire, and pass 3 resets
    /// it and switches spot.
    /// </summary>
    int shotCount;
    bool EnemyFirePoint;
    public GameObject GameMangers;
    /// <summary>
    /// NearPlayer1/NearPlayer2 walk to spot 0 or 1, FireDirection1/FireDirection2 fire from that
    /// spot, and NotW0rk marks Update's chase mode.
    /// </summary>
    enum EnemyState
    {
        Idle,
        NearPlayer1,
        NearPlayer2,
        Run,
        FireDirection1,
        FireDirection2,
        NotW0rk,


    }
    void Start()
    {
        
        GameMangers = GameObject.Find("GameManagr");
        anim = GetComponent<Animation>();
        NotRunning = false;
        EnemyStates = EnemyState.Idle;
        StartCoroutine(StartIdle());
    }
    /// <summary>
    /// Repeats by starting a fresh copy of itself, only while the state is still Idle. Example:
    /// with EnemyDistanceValue 20, the player 15 units away and countValue under 2, the state
    /// becomes NearPlayer1.
    /// </summary>
    IEnumerator StartIdle()
    {
        yield return new WaitForSeconds(0.4f);
        playerDistance = Vector3.Distance(Player.position, transform.position);
        anim.Play("Idle_Rifle");
        if (playerDistance <= EnemyDistanceValue && TriggerCollder.countValue < 2)
        {
            EnemyStates = EnemyState.NearPlayer1;
            StartCoroutine(NearPlayerAttack());
            StopCoroutine(StartIdle());
        }
        else
        if (EnemyStates == EnemyState.Idle)
        {
            StartCoroutine(StartIdle());
        }
    }
    /// <summary>
    /// Once LookAtFirst or LookAtSecond switches to a FireDirection state, the next pass matches
    /// neither branch and the chain ends.
    /// </summary>
    IEnumerator NearPlayerAttack()
    {
        yield return new WaitForSeconds(0.1f);
        if(EnemyStates==EnemyState.NearPlayer1)
        {
            LookAtFirst();
            StartCoroutine(NearPlayerAttack());
        }
        else
        if (EnemyStates == EnemyState.NearPlayer2)
        {
            LookAtSecond();
            StartCoroutine(NearPlayerAttack());
        }

    }
    void Update()
    {
        Player = GameObject.FindGameObjectWithTag("EnemyTag").transform;
        playerDistance = Vector3.Distance(Player.position, transform.position);
        DistanceEnemy = Vector3.Distance(Player.position, transform.position);

        if (TriggerCollder.countValue >= 2)
        {
            if(DistanceEnemy<=10)
            {
                EnemyStates = EnemyState.NotW0rk;
                // Exactly 5 units takes the shooting branch. At 7 units Run is set, and
                // FollowPlayers moves 3 units per second along the facing that LookAtPlayer turns
                // toward the player.
                if (playerDistance <= 5)
                {
                    Run = false;
                    ShootAtPlayer();
                }
                else if (playerDistance >= 5)
                {
                    Run = true;
                }
                FollowPlayers();
                LookAtPlayer();
            }
           
        }
        
    }
    void ShootAtPlayer()
    {
        anim["Shot_Rifle"].wrapMode = WrapMode.Once;
        anim.Play("Shot_Rifle");
        // A bullet spawns in the first frame whose clip time is between 0.02 s and 0.09 s, which
        // limits shots to one at the start of each shot animation.
        bool shotWindow = anim["Shot_Rifle"].time > 0.02f && anim["Shot_Rifle"].time < 0.09;
        if (shotWindow && !fired)
        {
            // Bullet and effect copy GetRotation's Euler angles, so both point where that
            // transform points.
            float y = GetRotation.transform.eulerAngles.y;
            float x = GetRotation.transform.eulerAngles.x;
            float z = GetRotation.transform.eulerAngles.z;

            GameObject bullet = Instantiate(BulletPrefab, BulletSpawn.transform.position, Quaternion.Euler(x, y, z));
            Destroy(bullet, 2f);
            GameObject effect = Instantiate(BulletEffect, ParticaleEfetPoint.transform.position, Quaternion.Euler(x, y, z));
            Destroy(effect, 1f);

        }
        // Storing the window state lets fired fall back to false after the window, so a later pass
        // through it can fire again.
        fired = shotWindow;
    }
    /// <summary>
    /// Each frame it turns by a deltaTime*2 fraction of the remaining angle, about 0.067 at 30 fps,
    /// so the turn eases in.
    /// </summary>
    void LookAtPlayer()
    {
        Quaternion targetRotation = Quaternion.LookRotation(Player.position - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * 2.0f);
    }
    void FollowPlayers()
    {
        if (Run == true)
        {
            anim.Play("Run_Rifle");
            transform.Translate(Vector3.forward * movespeed * Time.deltaTime);
        }
    }
    /// <summary>
    /// Beyond 1.5 units it turns 20% toward spot 0 and steps 0.3 units per pass. Closer than that,
    /// it faces the player, starts firing and enters FireDirection1. At exactly 1.5, neither branch
    /// runs and the next pass retries.
    /// </summary>
    void LookAtFirst()
    {
        Player = GameObject.FindGameObjectWithTag("EnemyTag").transform;
        firstSpotDistance = Vector3.Distance(TargetFirePosition[0].position, transform.position);
        if (firstSpotDistance > 1.5f)
        {
            Quaternion targetRotation = Quaternion.LookRotation(TargetFirePosition[0].position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.1f * 2.0f);
            run();
            NotRunning = false;
        }
        else
        if (firstSpotDistance < 1.5f)
        {
            NotRunning = true;
            transform.LookAt(Player);
            StartCoroutine(BulletInstantiate(0.01f));
            StopCoroutine(NearPlayerAttack());
            EnemyStates = EnemyState.FireDirection1;
        }


    }
    /// <summary>
    /// Example after arrival: shots at 0.01 s and 1.01 s; at 2.01 s shotCount reaches 3, resets to
    /// 0 and NearPlayerAttack restarts toward the other spot.
    /// </summary>
    IEnumerator BulletInstantiate(float delay)
    {
        yield return new WaitForSeconds(delay);
        transform.LookAt(Player);
        shotCount++;
        if (shotCount <= 2)
        {
            anim["Shot_Rifle"].wrapMode = WrapMode.Once;
            anim.Play("Shot_Rifle");
            GameMangers.GetComponent<GameManager>().EnemySoundPlay();
            // Invoke finds BulletSpawns by its name string, so renaming that method stops bullets;
            // the 0.05 s delay lets the animation start first.
            Invoke("BulletSpawns", 0.05f);
            StartCoroutine(BulletInstantiate(1f));
        }
        else
        if (shotCount > 2)
        {
            // If Update has set NotW0rk meanwhile, neither branch matches and spot firing stops.
            if (EnemyStates == EnemyState.FireDirection1)
            {
                EnemyStates = EnemyState.NearPlayer2;
                shotCount = 0;
                StartCoroutine(NearPlayerAttack());
            }
            else
            if (EnemyStates == EnemyState.FireDirection2)
            {
                EnemyStates = EnemyState.NearPlayer1;
                shotCount = 0;
                StartCoroutine(NearPlayerAttack());
            }

        }


    }
    void BulletSpawns()
    {
        transform.LookAt(Player);
        float y = GetRotation.transform.eulerAngles.y;
        float x = GetRotation.transform.eulerAngles.x;
        float z = GetRotation.transform.eulerAngles.z;

        GameObject bullet = Instantiate(BulletPrefab, BulletSpawn.transform.position, Quaternion.Euler(x, y, z));
        Destroy(bullet, 2f);
        GameObject effect = Instantiate(BulletEffect, ParticaleEfetPoint.transform.position, Quaternion.Euler(x, y, z));
        Destroy(effect, 1f);


    }
    /// <summary>
    /// Mirrors LookAtFirst for spot 1, with a 1.3-unit radius, ending in FireDirection2.
    /// </summary>
    void LookAtSecond()
    {
        secondSpotDistance = Vector3.Distance(TargetFirePosition[1].position, transform.position);
        if (secondSpotDistance > 1.3f)
        {
            Quaternion targetRotation = Quaternion.LookRotation(TargetFirePosition[1].position - transform.position);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, 0.1f * 2.0f);
            run();
            NotRunning = false;
        }
        else
        if (secondSpotDistance < 1.3f)
        {
            NotRunning = true;
            transform.LookAt(Player);
            StartCoroutine(BulletInstantiate(0.01f));
            StopCoroutine(NearPlayerAttack());
            EnemyStates = EnemyState.FireDirection2;
        }

    }
    /// <summary>
    /// Movement happens only while NotRunning is false, at movespeed (3) units per second forward, in
    /// one step each 0.1 s poll of NearPlayerAttack.
    /// </summary>
    void run()
    {
        if (NotRunning==false)
        {
            anim.Play("Run_Rifle");
            transform.Translate(Vector3.forward * 0.1f * movespeed);
        }
    }
}
