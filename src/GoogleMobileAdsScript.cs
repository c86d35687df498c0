/*
 * In Start it picks an ad unit identifier string by the running platform. The value stays in a
 * local variable and is not passed on.
 */
using UnityEngine;
using UnityEngine;

public class GoogleMobileAdsScript : MonoBehaviour {
	
	void Start (){
		string appId = null;
		if (Application.platform == RuntimePlatform.WindowsEditor) {
			appId = "unused";
		} else if (Application.platform == RuntimePlatform.Android) {
			appId = "INSERT_ANDROID_BANNER_AD_UNIT_ID_HERE";
		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			appId = "INSERT_IOS_BANNER_AD_UNIT_ID_HERE";
		} else {
			appId = "unexpected_platform";
		}
		
	}
	
	void Update () {
	
	}
}
