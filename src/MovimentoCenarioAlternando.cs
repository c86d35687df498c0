/*
 * Scrolls a background the same way, but at most every 5 seconds it copies a random texture from
 * materialCenario into the renderer's material. It keeps the Transparent/Diffuse shader and gates
 * on the same states and timeScale.
 */
using UnityEngine;

public class MovimentoCenarioAlternando : MonoBehaviour {
	
	public float speed = 0;
	public float contadorParaTrocaCenario;
	public Material[] materialCenario;
	Material currentMaterial;
	float offset = 0;
	private ControladorGame controladorGame;

	void Start () {
		controladorGame = FindObjectOfType (typeof(ControladorGame)) as ControladorGame;
		currentMaterial = renderer.material;
		renderer.material.shader = Shader.Find("Transparent/Diffuse");		
		// Starting at 5 makes the first eligible Update pick a texture at once.
		contadorParaTrocaCenario = 5;
		
	}
	
	void Update () { 
	    
		// The counter advances in every state, so after a pause or menu a swap fires as soon as
		// scrolling resumes.
		contadorParaTrocaCenario += Time.deltaTime;
		
		if((controladorGame.GetCurrentState () == GameStates.INGAME || controladorGame.GetCurrentState () == GameStates.MAINMENU || controladorGame.GetCurrentState () == GameStates.TUTORIAL) && Time.timeScale == 1){
			offset += 0.001f;
			
			if(contadorParaTrocaCenario >= 5){
				
				// The int overload excludes the upper bound, so any index can be picked. With an
				// empty array the index lookup below throws.
				int valorAleatorio = Random.Range(0, materialCenario.Length);
				
				contadorParaTrocaCenario = 0;
				
				currentMaterial = materialCenario[valorAleatorio];
				
				// Only the texture is copied; other properties of the chosen material are not
				// applied.
				renderer.material.mainTexture = currentMaterial.mainTexture;
				renderer.material.shader = Shader.Find("Transparent/Diffuse");
				
			}
			
			// Points currentMaterial back at the renderer's own material so the offset lands on
			// that instance and not on the array's asset.
			currentMaterial = renderer.material;	
			
			currentMaterial.SetTextureOffset("_MainTex", new Vector2(offset*speed,0));
		}
	}
}
