/*
 * Toggles the renderer on and off each time the accumulated time exceeds rateBlink, so the object
 * blinks. A rate of zero or below toggles every frame.
 */
using UnityEngine;

public class Piscar : MonoBehaviour {
	
	public float rateBlink;
	
	private float currentRateBlink;
	
	void Start () {
	
	}
	
	void Update () {		
		currentRateBlink += Time.deltaTime;
		
		if(currentRateBlink > rateBlink){
			renderer.enabled = !renderer.enabled;
			currentRateBlink = 0;
		}
	}
}
