/*
 * Builds the scene for the level number saved in PlayerPrefs under SceneLevel1. Start places the
 * neon props, then the matching branch spawns the Player prefab at a spawn transform, spawns
 * Zombie[0] or Humans prefabs at that level's point array, and toggles scene objects. Stored level
 * numbers don't follow the field suffixes: level 5 uses the Levl15 fields and level 8 the Levl5
 * fields, for instance. Level 1, or a FirstMissionPanel value of 1, keeps the spawned player
 * hidden behind CameraOther until Update sees FirstMissionPanel reach 2 or 3.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Player spawn transforms; which one a stored level uses is set only by the branches in Start,
	/// not by the number in the name.
	/// </summary>
	public Transform PlayerPositionLevl1;
	public Transform PlayerPositionLevl2;
	public Transform PlayerPositionLevl3;
    public Transform PlayerPositionLevl4;
    public Transform PlayerPositionLevl5;
    public Transform PlayerPositionLevl6;
    public Transform PlayerPositionLevl7;
    public Transform PlayerPositionLevl8;
    public Transform PlayerPositionLevl9;
    public Transform PlayerPositionLevl10;
    public Transform PlayerPositionLevl11;
    public Transform PlayerPositionLevl12;
    public Transform PlayerPositionLevl13;
    public Transform PlayerPositionLevl14;
    public Transform PlayerPositionLevl15;
    public Transform PlayerPositionLevl16;
    public Transform PlayerPositionLevl17;
    public Transform PlayerPositionLevl18;
    public Transform PlayerPositionLevl19;
    public Transform PlayerPositionLevl20;

    //enemy transform
    public Transform[] ZombiPositionLevel;
    /// <summary>
    /// Spawn point arrays read by index in Start; each must hold at least as many entries as its
    /// branch reads, so ZombiLevel4 needs four, or Start throws IndexOutOfRangeException.
    /// </summary>
    public Transform[] ZombiLevel1;
    public Transform[] ZombiLevel2;
    public Transform[] ZombiLevel3;
    public Transform[] ZombiLevel4;
    public Transform[] ZombiLevel5;
    public Transform[] ZombiLevel6;
    public Transform[] ZombiLevel7;
    public Transform[] ZombiLevel8;
    public Transform[] ZombiLevel9;
    public Transform[] ZombiLevel10;
    public Transform[] RebotLevel11;
    public Transform[] RebotLevel13;
    public Transform[] RebotLevel14;
    public Transform[] RebotLevel15;
    public Transform[] RebotLevel16;
    public Transform[] RebotLevel17;
    public Transform[] RebotLevel18;
    public Transform[] RebotLevel19;
    /// <summary>
    /// Level 20 reads only indices 4 and 5 here and takes its first four points from RebotLevel19,
    /// so this array needs at least six entries.
    /// </summary>
    public Transform[] RebotLevel20;

    public GameObject Player;
	public GameObject PlaneEnviroment;

    /// <summary>
    /// Activated only by the level 18, 19 and 20 branches.
    /// </summary>
    public GameObject Level18ActiveSensr;
    private int AfterEnemyInstantiate;

    /// <summary>
    /// Scene objects that are activated rather than spawned: levels 8 to 11 turn on Level5Rebot to
    /// Level8Rebot, level 15 turns on RebotLevel12, and levels 5 to 7 turn on RebotLevel15obj to
    /// RebotLevel17obj.
    /// </summary>
    public GameObject Level5Rebot;
    public GameObject Level6Rebot;
    public GameObject Level7Rebot;
    public GameObject Level8Rebot;
    public GameObject RebotLevel12;
    public GameObject RebotLevel15obj;
    public GameObject RebotLevel16obj;
    public GameObject RebotLevel17obj;

    /// <summary>
    /// Start instantiates only Zombie[0] and Humans[0] to Humans[3]; level 17 needs all four Humans
    /// entries.
    /// </summary>
    public GameObject[] Zombie;
	public GameObject[] Humans;
	/// <summary>
	/// PlaceNeonAssets reads NeonEnvirmentAsset at 1 and 2 and NeonAssetPoint at 1 to 3, so these
	/// arrays need at least three and four entries.
	/// </summary>
	public GameObject[] NeonEnvirmentAsset;
	public GameObject[] NeonAssetPoint;
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, and no branch matches 0 or values over 20,
	/// so such a scene gets only the neon props unless FirstMissionPanel is 1.
	/// </summary>
	private int assignLevel;
	public GameObject CameraOther;
	/// <summary>
	/// Set only by the level 1 branch, so Update can reactivate the player it hid.
	/// </summary>
	private GameObject heldPlayer;
	// Use this for initialization
	void Start () {

		// Switched off first so that only the level 1 branch leaves it on.
		CameraOther.SetActive (false);
		PlaceNeonAssets ();
		assignLevel = PlayerPrefs.GetInt ("SceneLevel1");
		// This branch also runs for any level while FirstMissionPanel is 1, and because the later
		// checks are separate ifs, a level such as 3 then spawns its own player as well.
		if (assignLevel == 1 || PlayerPrefs.GetInt("FirstMissionPanel") == 1) {
			heldPlayer = Instantiate (Player, PlayerPositionLevl1.position, PlayerPositionLevl1.rotation);
			Instantiate (Zombie [0], ZombiLevel1 [0].position, ZombiLevel1 [0].rotation);

			PlaneEnviroment.SetActive (false);
			CameraOther.SetActive (true);
			// The player stays inactive while CameraOther shows; Update turns it back on.
			heldPlayer.SetActive (false);
		}
			
		if (assignLevel == 2 ) {
			Instantiate (Player, PlayerPositionLevl2.position, Quaternion.identity);
			Instantiate (Zombie [0], ZombiLevel2 [0].position, ZombiLevel2[0].rotation);
			Instantiate (Zombie [0], ZombiLevel2 [1].position, ZombiLevel2[1].rotation);

			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 3) {
			Instantiate (Player, PlayerPositionLevl3.position, Quaternion.identity);
			Instantiate (Zombie [0], ZombiLevel3 [0].position, ZombiLevel3[0].rotation);
			Instantiate (Zombie [0], ZombiLevel3 [1].position, ZombiLevel3[1].rotation);
			Instantiate (Zombie [0], ZombiLevel3 [2].position,ZombiLevel3[2].rotation);

			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 4) {
			Instantiate (Player, PlayerPositionLevl4.position, Quaternion.identity);
			Instantiate (Zombie [0], ZombiLevel4 [0].position, ZombiLevel4[0].rotation);
			Instantiate (Zombie [0], ZombiLevel4 [1].position, ZombiLevel4[1].rotation);
			Instantiate (Zombie [0], ZombiLevel4 [2].position, ZombiLevel4[2].rotation);
			Instantiate (Zombie [0], ZombiLevel4 [3].position, ZombiLevel4[3].rotation);

			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 5) {
			// Stored level 5 uses the Levl15 and RebotLevel15 fields; levels 6 and 7 use 16 and 17
			// the same way.
			Instantiate (Player, PlayerPositionLevl15.position, PlayerPositionLevl15.rotation);
			Instantiate (Zombie [0], RebotLevel15 [0].position, RebotLevel15[0].rotation); //EnemyRebot
			RebotLevel15obj.SetActive (true);
			PlaneEnviroment.SetActive (false);
		}

		// Unlike most branches, this one leaves PlaneEnviroment active.
		if (assignLevel == 6) {
			Instantiate (Player, PlayerPositionLevl16.position, PlayerPositionLevl16.rotation);
			Instantiate (Zombie [0], RebotLevel16 [0].position, RebotLevel16[0].rotation);
			RebotLevel16obj.SetActive (true);
		}

		if (assignLevel == 7) {
			Instantiate (Player, PlayerPositionLevl17.position, PlayerPositionLevl17.rotation);
			Instantiate (Zombie [0], RebotLevel17 [0].position, RebotLevel17[0].rotation);
			Instantiate (Zombie [0], RebotLevel17 [1].position, RebotLevel17[1].rotation);
			RebotLevel17obj.SetActive (true);
			PlaneEnviroment.SetActive (false);
		}

		// Levels 8 to 11 use the Levl5 to Levl8 spawns with identity rotation and instantiate no
		// enemies, relying on the activated Level5Rebot to Level8Rebot objects.
		if (assignLevel == 8) {
			Instantiate (Player, PlayerPositionLevl5.position, Quaternion.identity);
			Level5Rebot.SetActive (true);
		}

		if (assignLevel == 9) {
			Instantiate (Player, PlayerPositionLevl6.position, Quaternion.identity);
			Level6Rebot.SetActive (true);
		}

		if (assignLevel == 10) {
			Instantiate (Player, PlayerPositionLevl7.position, Quaternion.identity);
			Level7Rebot.SetActive (true);
		}

		if (assignLevel == 11) {
			Instantiate (Player, PlayerPositionLevl8.position, Quaternion.identity);
			Level8Rebot.SetActive (true);
		}

		// Levels 12 and 13 use the Levl9 and ZombiLevel9, then Levl10 and ZombiLevel10 fields.
		if (assignLevel == 12) {
			Instantiate (Player, PlayerPositionLevl9.position, Quaternion.identity);
			Instantiate (Zombie [0], ZombiLevel9 [0].position, ZombiLevel9[0].rotation);
			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 13) {
			Instantiate (Player, PlayerPositionLevl10.position, Quaternion.identity);
			Instantiate (Zombie [0], ZombiLevel10 [0].position, ZombiLevel10[0].rotation);
			Instantiate (Zombie [0], ZombiLevel10 [1].position, ZombiLevel10[1].rotation);
			PlaneEnviroment.SetActive (false);
		}

		// Levels 14 to 17 use the Levl11 to Levl14 spawns; 16 and 17 mix Zombie[0] with Humans
		// prefabs.
		if (assignLevel == 14) {
			Instantiate (Player, PlayerPositionLevl11.position, PlayerPositionLevl11.rotation);
			Instantiate (Zombie [0], RebotLevel11 [0].position, RebotLevel11[0].rotation);//Rebot
			Instantiate (Zombie [0], RebotLevel11 [1].position, RebotLevel11[1].rotation);
			Instantiate (Zombie [0], RebotLevel11 [2].position, RebotLevel11[2].rotation);
			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 15) {
			Instantiate (Player, PlayerPositionLevl12.position, PlayerPositionLevl12.rotation);
			RebotLevel12.SetActive (true);
			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 16) {
			Instantiate (Player, PlayerPositionLevl13.position, PlayerPositionLevl13.rotation);
			Instantiate (Zombie [0], RebotLevel13 [0].position, RebotLevel13[0].rotation);
			Instantiate (Humans [0], RebotLevel13 [1].position, RebotLevel13[1].rotation);
			Instantiate (Humans [1], RebotLevel13 [2].position, RebotLevel13[2].rotation);
			PlaneEnviroment.SetActive (false);
		}

		if (assignLevel == 17) {
			Instantiate (Player, PlayerPositionLevl14.position, PlayerPositionLevl14.rotation);
			Instantiate (Zombie [0], RebotLevel14 [0].position, RebotLevel14[0].rotation);
			Instantiate (Zombie [0], RebotLevel14 [1].position, RebotLevel14[1].rotation);
			Instantiate (Humans [0], RebotLevel14 [2].position, RebotLevel14[2].rotation);
			Instantiate (Humans [1], RebotLevel14 [3].position, RebotLevel14[3].rotation);
			Instantiate (Humans [2], RebotLevel14 [4].position, RebotLevel14[4].rotation);
			Instantiate (Humans [3], RebotLevel14 [5].position, RebotLevel14[5].rotation);
			PlaneEnviroment.SetActive (false);
		}
		if (assignLevel == 18) {
			Instantiate (Player, PlayerPositionLevl18.position, PlayerPositionLevl18.rotation);
			Instantiate (Zombie [0], RebotLevel18 [0].position, RebotLevel18[0].rotation);
			Instantiate (Zombie [0], RebotLevel18 [1].position, RebotLevel18[1].rotation);
			PlaneEnviroment.SetActive (false);
			Level18ActiveSensr.SetActive (true);			
		}
		if (assignLevel == 19) {
			Instantiate (Player, PlayerPositionLevl19.position, PlayerPositionLevl19.rotation);
			Instantiate (Zombie [0], RebotLevel19 [0].position, RebotLevel19[0].rotation);
			Instantiate (Zombie [0], RebotLevel19 [1].position, RebotLevel19[1].rotation);
			Instantiate (Zombie [0], RebotLevel19 [2].position, RebotLevel19[2].rotation);
			Instantiate (Zombie [0], RebotLevel19 [3].position, RebotLevel19[3].rotation);
			PlaneEnviroment.SetActive (false);
			Level18ActiveSensr.SetActive (true);			
		}
		// Level 20 reuses the level 19 spawn and its four points, then adds two enemies at
		// RebotLevel20[4] and [5].
		if (assignLevel == 20) {
			Instantiate (Player, PlayerPositionLevl19.position, PlayerPositionLevl19.rotation);
			Instantiate (Zombie [0], RebotLevel19 [0].position, RebotLevel19[0].rotation);
			Instantiate (Zombie [0], RebotLevel19 [1].position, RebotLevel19[1].rotation);
			Instantiate (Zombie [0], RebotLevel19 [2].position, RebotLevel19[2].rotation);
			Instantiate (Zombie [0], RebotLevel19 [3].position, RebotLevel19[3].rotation);


			Instantiate (Zombie [0], RebotLevel20 [4].position, RebotLevel20[4].rotation);
			Instantiate (Zombie [0], RebotLevel20 [5].position, RebotLevel20[5].rotation);
			PlaneEnviroment.SetActive (false);
			Level18ActiveSensr.SetActive (true);			
		}

    }
	/// <summary>
	/// Polls PlayerPrefs every frame; while FirstMissionPanel is 2 or 3 it keeps switching
	/// CameraOther off and the held player on.
	/// </summary>
	private void Update()
	{
		if(PlayerPrefs.GetInt("FirstMissionPanel") == 2 || PlayerPrefs.GetInt("FirstMissionPanel")==3)
		{
			CameraOther.SetActive (false);
			// heldPlayer is only set in the level 1 or first-mission branch, so other levels skip
			// this.
			if (heldPlayer != null) {
				heldPlayer.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Places three neon props: prefab 1 at points 1 and 2, prefab 2 at point 3.
	/// </summary>
	private void PlaceNeonAssets(){
		Instantiate (NeonEnvirmentAsset[1], NeonAssetPoint [1].transform.position, NeonAssetPoint[1].transform.rotation);
		Instantiate (NeonEnvirmentAsset[1], NeonAssetPoint [2].transform.position, NeonAssetPoint[2].transform.rotation);
		Instantiate (NeonEnvirmentAsset[2], NeonAssetPoint [3].transform.position, NeonAssetPoint[3].transform.rotation);
	}
}
