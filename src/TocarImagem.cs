/*
 * Shows on or off sprites for the sound and music buttons, based on whether PlayerPrefs "Som" and
 * "Musica" equal "SIM". On mouse release it raycasts from cam and shows the opposite sprite for
 * BT_Som or BT_Musica. The end of Update re-reads both prefs every frame, so a flipped image only
 * stays if the preference itself changes.
 */
using UnityEngine;

public class TocarImagem : MonoBehaviour {
	
	public Sprite imagemON;
	public Sprite imagemOFF;

	public SpriteRenderer botaoRecebeImagemSom;
	public SpriteRenderer botaoRecebeImagemMusica;
	
	public Camera cam;
	
	void Start () {
		
		if (PlayerPrefs.GetString ("Som") == "SIM") {
			botaoRecebeImagemSom.sprite = imagemON;
		}else
			botaoRecebeImagemSom.sprite = imagemOFF;
		
		if (PlayerPrefs.GetString ("Musica") == "SIM") {
			botaoRecebeImagemMusica.sprite = imagemON;
		}else
			botaoRecebeImagemMusica.sprite = imagemOFF;
		
	}
	
	void Update () {	
		
		if(Input.GetMouseButtonUp(0)){
			
			// Pega o objeto que foi tocado
			Ray ray = new Ray();
			// Physics.Raycast is 3D and reaches 100 units, so the buttons need 3D colliders within
			// that distance.
			ray	= cam.ScreenPointToRay(Input.mousePosition);
			RaycastHit rayhit = new RaycastHit();
			Physics.Raycast (ray, out rayhit, 100);
			try {			
				string objeto;
				// When nothing is hit, transform is null and reading the name throws. The catch
				// returns, which skips the sprite refresh below for that frame.
				objeto = rayhit.transform.name;
			} catch (System.Exception e) {
				return;
			}
			
			// Shows the opposite of the stored value for the touched button.
			if( rayhit.transform.name == "BT_Som"){
				if (PlayerPrefs.GetString ("Som") == "SIM") {
					botaoRecebeImagemSom.sprite = imagemOFF;
				}else
					botaoRecebeImagemSom.sprite = imagemON;		
			} else if( rayhit.transform.name == "BT_Musica"){
				if (PlayerPrefs.GetString ("Musica") == "SIM") {
					botaoRecebeImagemMusica.sprite = imagemOFF;
				}else
					botaoRecebeImagemMusica.sprite = imagemON;
			}
		}
		
		// Runs every frame and overwrites the flip above within the same frame.
		if (PlayerPrefs.GetString ("Som") == "SIM") {
			botaoRecebeImagemSom.sprite = imagemON;
		}else
			botaoRecebeImagemSom.sprite = imagemOFF;
		
		if (PlayerPrefs.GetString ("Musica") == "SIM") {
			botaoRecebeImagemMusica.sprite = imagemON;
		}else
			botaoRecebeImagemMusica.sprite = imagemOFF;
	}
}
