using UnityEngine;

/// <summary>
/// Score label that rises 0.01 per frame and is removed after two seconds.
/// </summary>
public class TempoVidaValorInimigo : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 2.0f);	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (transform.position.x, transform.position.y+0.01f, transform.position.z);	
	}
}
