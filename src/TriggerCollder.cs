/*
 * Takes 5 from the Slider-tagged health bar each time a RebotBulet-tagged collider enters this
 * trigger, counting hits in the static countValue and destroying the bullet. Every frame the
 * slider is below 1, it sends LevelFallied to GameManagr.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriggerCollder : MonoBehaviour {

	bool robotBulletHit;
	private Slider healthSlider;
	public static int countValue;

	// Use this for initialization
	void Start () {
		countValue = 0;
		healthSlider = GameObject.FindWithTag ("Slider").GetComponent<Slider> ();

	}
	
	// Update is called once per frame
	void Update () {

		if(healthSlider .value <1){
			GameObject .Find ("GameManagr").SendMessage ("LevelFallied");
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if(other.gameObject .tag == "RebotBulet"){
			countValue++;
			healthSlider.value -= 5f;
			robotBulletHit = true;
			Destroy (other.gameObject);
		}
	}

}
