/*
 * Holds enemy references, a player transform, distance fields and a static followPlayerAttack flag
 * starting false; Start and Update are empty.
 */
using UnityEngine;

public class FollowPlayerEnemy : MonoBehaviour
{

    public GameObject[] Enemys;
    public Transform Player;
    float Enemy1Distance;
    float Enemy2Distance;
    float Enemy3Distance;
    float Enemy4Distance;
    float Enemy5Distance;
    float MinimumDistance;
    public static bool followPlayerAttack = false;
	void Start ()
    {

    }
	
	void Update ()
    {
        
	}
}
