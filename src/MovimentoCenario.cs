/*
 * Scrolls a background by shifting the main texture offset of the renderer's first material, and
 * of its second if there is one. It only runs in INGAME, MAINMENU or TUTORIAL while timeScale is
 * exactly 1.
 */
using UnityEngine;

public class MovimentoCenario : MonoBehaviour {
	
	Material[] currentMaterial;
	float offset;
	public float speed = 0;
	private ControladorGame controladorGame;
	
	void Start () {
		offset = 0 ;
		controladorGame = FindObjectOfType (typeof(ControladorGame)) as ControladorGame;
		currentMaterial = renderer.materials;
	}
	
	void Update () { 
	    
		if((controladorGame.GetCurrentState () == GameStates.INGAME || controladorGame.GetCurrentState () == GameStates.MAINMENU || controladorGame.GetCurrentState () == GameStates.TUTORIAL) && Time.timeScale == 1){
			// The offset grows by 0.001 per frame, not per second, so the scroll rate follows the
			// frame rate. With speed 5, after 100 frames the x offset is 0.5.
			offset += 0.001f;
			currentMaterial[0].SetTextureOffset("_MainTex", new Vector2(offset*speed,0));
			if(currentMaterial.Length > 1)
				currentMaterial[1].SetTextureOffset("_MainTex", new Vector2(offset*speed,0));
		}
	}
}
