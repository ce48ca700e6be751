using UnityEngine;
using UnityEngine.UI;

public class PlayerHit : MonoBehaviour {
	private Slider healthSlider;
	// Use this for initialization
	void Start () {
		healthSlider = GameObject.FindWithTag ("Slider").GetComponent<Slider> ();			
	}

	/// <summary>
	/// An enemy contact takes 25 off the health slider and a bullet takes 15.
	/// </summary>
	private void OnTriggerEnter(Collider other)
	{
		if (other.gameObject .tag== "Enemys")
		{
			healthSlider.value -= 25f;
		}
		if (other.gameObject .tag== "Bullet")
		{
			healthSlider.value -= 15f;
		}
	}
	// Update is called once per frame
	void Update () {

	}
}
