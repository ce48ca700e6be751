using UnityEngine;

public class OntriggerZombiAttack : MonoBehaviour {

	/// <summary>
	/// Static, so it is shared by every instance and reset by whichever one starts.
	/// </summary>
	public static bool IdleAnim = true;
	public GameObject[] zombies;

	// Use this for initialization
	void Start () {
		IdleAnim = true;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
