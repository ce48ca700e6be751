/*
 * Jitters the camera's local position around originalPos while the static shakeDuration is
 * positive, counting it down by deltaTime × decreaseFactor, then restores originalPos once it goes
 * negative. GetPostin records that rest position and must run before shakeDuration is set.
 */
using UnityEngine;


public class ShakeCamera : MonoBehaviour {


	public Transform camTransform;
	public  float shakeAmount= 0.12f;
	public float decreaseFactor = 0.12f;
	public static float shakeDuration = 0;
	public static ShakeCamera shakercamreInstance = null;
	bool shaking;

	Vector3 shakeOffset;
	Vector3 originalPos;
	void Start () {
		shaking = false;
			shakercamreInstance = this;

		}
	void Awake()
	{
		if (camTransform == null) {
			camTransform = GetComponent (typeof(Transform)) as Transform;
		}
	}
	public void GetPostin()
	{
		originalPos = camTransform.localPosition;
	}
	void Update () {
		if (shakeDuration > 0) {	
			shakeOffset = new Vector3(Random.Range (0.1f, 0.09f), 0f, Random.Range (0.1f, 0.09f));
			camTransform.localPosition = originalPos + shakeOffset * shakeAmount;

			// With decreaseFactor 0.12, a duration of 0.12 lasts about one second.
			shakeDuration -= Time.deltaTime * decreaseFactor;
			shaking = true;
		} else if(shakeDuration<0 && shaking) {
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
			shaking = false;
		}


	}
}
