/*
 * At start, turns on the mobile input controller on Android and iOS players and the standard
 * controller on every other platform, turning the other one off; both must sit on this object.
 */
using UnityEngine;

public class InputSlectionDevice : MonoBehaviour {

	private FPSInputController editorInput;
	private FPSInputControllerMobile mobileInput;

	// Use this for initialization
	void Start () {
	
		editorInput = gameObject.GetComponent <FPSInputController>();
		mobileInput = gameObject.GetComponent <FPSInputControllerMobile>();

		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			editorInput.enabled = false;
			mobileInput.enabled = true;
		}else{
			editorInput.enabled = true;
			mobileInput.enabled = false;
		}
	}
}
