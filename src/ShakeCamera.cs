using UnityEngine;


public class ShakeCamera : MonoBehaviour {


	public Transform camTransform;
	public  float shakeAmount= 0.12f;
	public float decreaseFactor = 0.12f;
	/// <summary>
	/// Static, so other code can start a shake by setting it; it counts down at deltaTime times
	/// decreaseFactor.
	/// </summary>
	public static float shakeDuration = 0;
	public static ShakeCamera shakercamreInstance = null;
	bool shakeTrue;

	Vector3 camerValue;
	Vector3 originalPos;
	void Start () {
		shakeTrue = false;
			shakercamreInstance = this;

		}
	void Awake()
	{
		if (camTransform == null) {
			camTransform = GetComponent (typeof(Transform)) as Transform;
		}
	}
	/// <summary>
	/// Must be called before a shake, since the shake offsets from this stored position and
	/// restores it.
	/// </summary>
	public void GetPostin()
	{
		originalPos = camTransform.localPosition;
	}
	void Update () {
		if (shakeDuration > 0) {	
			// Both ranges span 0.09 to 0.1, so the offset is always small and positive on x and z.
			camerValue = new Vector3(Random.Range (0.1f, 0.09f), 0f, Random.Range (0.1f, 0.09f));
			camTransform.localPosition = originalPos + camerValue * shakeAmount;

			shakeDuration -= Time.deltaTime * decreaseFactor;
			shakeTrue = true;
		} else if(shakeDuration<0 && shakeTrue) {
			shakeDuration = 0f;
			camTransform.localPosition = originalPos;
			shakeTrue = false;
		}


	}
}
