/*
 * Drives the player ship. OnGUI covers the bottom half of the screen with two invisible repeat
 * buttons: the left one sets desce and the right one sets sobe. Update consumes one flag per frame
 * and moves the ship by deslocamentoVertical, with x pinned at -6 and y capped at the top.
 * FixedUpdate calls Raycasting, which every 0.2 s tests eight 2D lines against the enemy layer and
 * fires the missile chosen by the "Arma" pref on any hit. Contact with an enemy or ground while in
 * game calls SubSangue(100) and explodes the ship, and a game over with no life left explodes it
 * once from Update.
 */
using UnityEngine;

[System.Serializable]
public class Comportamentos : MonoBehaviour {
	
	//girar nave
	public Transform mesh;
	
	//forca de voo
	public float forceFly=0;
	private GameObject meuDisparo;
	
	
	public Transform lineStart1;
	public Transform lineEnd1;
	public Transform lineStart2;
	public Transform lineEnd2;
	public Transform lineStart3;
	public Transform lineEnd3;
	
	/// <summary>
	/// missil is indexed by the "Arma" pref, and Raycasting reads the vertical line arrays at
	/// indices 0 to 4, so both need enough entries.
	/// </summary>
	public GameObject[] missil;
	public Transform[] lineEndVertical;
	public Transform[] lineStartVertical;
	
	//ANIMACAO
	private bool inAnim = true;
	private Animator animatorPlayer;
	/// <summary>
	/// Seconds counted since inAnim was last set, reset once it passes 0.5.
	/// </summary>
	private float currentTimeToAnim=0;
	
	//PREFAB PARA INSTANCIAR EXPLOSAO
	public GameObject explosaoNavePrefab;
	private GameObject minhaExplosao;
	
	private ControladorGame controladorGame;
	private ControladorPause controladorPause;
	
	//DISPARO
	private float currentDisparo = 1.0f;
	
	public GameObject nave;
	
	private int currentSizeScreenWidth;
		private int currentSizeScreenHeight;
	
	/// <summary>
	/// Set by the GUI buttons and cleared by Update after one step.
	/// </summary>
	bool sobe,desce;
	public float deslocamentoVertical;
	public int contadorTeste = 0;	
	/// <summary>
	/// Re-armed on every unpaused in-game frame, so the game-over explosion in Update runs once per
	/// game over.
	/// </summary>
	private bool podeExplodir;
	// Use this for initialization
	void Start () {
		animatorPlayer = (Animator) ((Component) mesh).gameObject.GetComponent(typeof(Animator));
		controladorGame = (ControladorGame)GameObject.FindObjectOfType(typeof(ControladorGame));
		controladorPause = (ControladorPause)GameObject.FindObjectOfType(typeof(ControladorPause));
		
		
	}
	
	void FixedUpdate () {
		if(controladorGame.GetCurrentState() == GameStates.INGAME){
			if(!controladorPause.IsPaused())
				Raycasting();
		}
	}
	
	
	void OnGUI(){
		
		if(controladorGame.GetCurrentState() == GameStates.INGAME){
			
			GUI.enabled = true;
			
			if(!controladorPause.IsPaused()){
				GUI.backgroundColor = Color.white;
				//CONTROLES NAVE SOBE DESCE SEM USAR BOTOES
				if(GUI.RepeatButton(new Rect(0,currentSizeScreenHeight/2,currentSizeScreenWidth/2,currentSizeScreenHeight/2),string.Empty,GUIStyle.none)){
					desce = true;
				}
				
				if(GUI.RepeatButton(new Rect(currentSizeScreenWidth/2 + 2, currentSizeScreenHeight/2,currentSizeScreenWidth/2,currentSizeScreenHeight/2),string.Empty,GUIStyle.none)){
					sobe = true;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		currentSizeScreenWidth = Screen.width;
		currentSizeScreenHeight = Screen.height;
		
		transform.position = new Vector3(-6, transform.position.y, transform.position.z);
		if(controladorGame.GetCurrentState() == GameStates.INGAME && controladorGame.GetCurrentState() != GameStates.GAMEOVER){
			
			if(!controladorPause.IsPaused()){
				podeExplodir = true;
				// sobe wins when both flags are set. desce then stays true, and the ship moves
				// down on the next frame.
				if(sobe){
					inAnim = true;
					transform.position = new Vector3(transform.position.x, transform.position.y + deslocamentoVertical,transform.position.z);
					sobe = false;
					ControladorSom.instance.PlaySound(SonsGame.VERTICAL_PLAYER);
				}else if(desce){
					transform.position = new Vector3(transform.position.x, transform.position.y - deslocamentoVertical,transform.position.z);
					desce = false;
					ControladorSom.instance.PlaySound(SonsGame.VERTICAL_PLAYER);
				}
				
			}
		}else if(Input.GetMouseButtonDown(0) && controladorGame.GetCurrentState() == GameStates.TUTORIAL && controladorGame.CanPlay()){
			Restart();
		}
		
		// Only the upper bound is clamped here.
		if(transform.position.y > 2.915f)
			transform.position = new Vector3(transform.position.x, 2.915f, transform.position.z); 
		
		if(controladorGame.GetCurrentState() != GameStates.TUTORIAL){
			inAnim = true;
		}
		
		// Outside the tutorial inAnim was just forced true, so this timer simply wraps every 0.5
		// s.
		if(inAnim && controladorGame.GetCurrentState() != GameStates.TUTORIAL){
			currentTimeToAnim = currentTimeToAnim + Time.deltaTime;
			if(currentTimeToAnim > 0.5f){
				currentTimeToAnim =0;
				inAnim = false;
			}
		}
		
		if(controladorGame.GetCurrentState() == GameStates.GAMEOVER && podeExplodir && controladorGame.GetVida() <= 0){
			Explodir();
			podeExplodir = false;
		}
		
		if(controladorGame.GetCurrentState() == GameStates.RANKING){
			// The ship is hidden on the ranking screen. Entering the tutorial shows it again, and
			// this is also what undoes the hiding done by Explodir.
			mesh.renderer.enabled = false;
		}
			
		if(controladorGame.GetCurrentState() == GameStates.TUTORIAL){
			mesh.renderer.enabled = true;
		}
			
	}
	
	
	/// <summary>
	/// The two animator bools are always set as an opposite pair, so only one state is requested at
	/// a time.
	/// </summary>
	public void  ChamaAnimacaoPersonagemBaleado(){
		((Animator) ((Component)animatorPlayer).GetComponent(typeof(Animator))).SetBool ("CallPersonagemBaleado", true);
		((Animator) ((Component)animatorPlayer).GetComponent(typeof(Animator))).SetBool ("CallPersonagemNormal", false);
	}
	
	
	public void  ChamaAnimacaoPersonagemNormal(){
		((Animator) ((Component)animatorPlayer).GetComponent(typeof(Animator))).SetBool ("CallPersonagemBaleado", false);
		((Animator) ((Component)animatorPlayer).GetComponent(typeof(Animator))).SetBool ("CallPersonagemNormal", true);
	}
	
	
	public void Raycasting(){
		
		
		//Linhas que nao aparecem no jogo
		Debug.DrawLine (lineStart1.position, lineEnd1.position, Color.green);
		Debug.DrawLine (lineStart2.position, lineEnd2.position, Color.green);
		Debug.DrawLine (lineStart3.position, lineEnd3.position, Color.green);
		Debug.DrawLine (lineStartVertical[0].position, lineEndVertical[0].position, Color.green);
		Debug.DrawLine (lineStartVertical[1].position, lineEndVertical[1].position, Color.green);
		Debug.DrawLine (lineStartVertical[2].position, lineEndVertical[2].position, Color.green);
		Debug.DrawLine (lineStartVertical[3].position, lineEndVertical[3].position, Color.green);
		Debug.DrawLine (lineStartVertical[4].position, lineEndVertical[4].position, Color.green);
 
		
		// currentDisparo starts at 1.0, so the first call checks at once. Inside FixedUpdate,
		// deltaTime is the fixed step, so with 0.02 s it takes about 11 steps (0.22 > 0.2) between
		// checks.
		currentDisparo = currentDisparo + Time.deltaTime;
		if(currentDisparo > 0.2f){
			currentDisparo = 0;
			
		
					// The lines are evaluated in order and stop at the first hit, and any hit
					// fires a single missile.
					if((Physics2D.Linecast(lineStart1.position, lineEnd1.position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER")))) ||
						(Physics2D.Linecast(lineStart2.position, lineEnd2.position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER")))) ||
						(Physics2D.Linecast(lineStart3.position, lineEnd3.position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER"))))  ||
						(Physics2D.Linecast(lineStartVertical[0].position, lineEndVertical[0].position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER")))) ||
						(Physics2D.Linecast(lineStartVertical[1].position, lineEndVertical[1].position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER")))) ||
						(Physics2D.Linecast(lineStartVertical[2].position, lineEndVertical[2].position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER"))))  ||
						(Physics2D.Linecast(lineStartVertical[3].position, lineEndVertical[3].position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER"))))  ||
						(Physics2D.Linecast(lineStartVertical[4].position, lineEndVertical[4].position, (1 << LayerMask.NameToLayer("INIMIGOS_LAYER")))) 
						)
					{
						// Values 0 to 3 get a weapon sound. Any other value plays none but still
						// indexes missil.
						int numArmaCorrente = PlayerPrefs.GetInt("Arma");
						
						switch(numArmaCorrente){
							case 0: ControladorSom.instance.PlaySound(SonsGame.ARMA_1);break;
							case 1: ControladorSom.instance.PlaySound(SonsGame.ARMA_2);break;
							case 2: ControladorSom.instance.PlaySound(SonsGame.ARMA_3);break;
							case 3: ControladorSom.instance.PlaySound(SonsGame.ARMA_4);break;
						}
						//Se sentence for verdadeiro, ira fazer uma ação dentro da classe.
						meuDisparo = (GameObject) GameObject.Instantiate(missil[numArmaCorrente],lineStart1.position,lineStart1.rotation);
						
						
						
						
					}
		}
	}
	
	public void Restart(){
		// Ignored during game over, so a restart cannot skip it.
		if(controladorGame.GetCurrentState() != GameStates.GAMEOVER){
			controladorGame.ResetGame();
			controladorGame.StartGame();
		}
	}
	
	public void RestartRotation(){
		mesh.eulerAngles = new Vector3(0,0,0);
	}
	
	
	
	
	/// <summary>
	/// Only enemy- or ground-tagged colliders during INGAME cost life. Any exception thrown in here
	/// is swallowed.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D coll){
		try{
			if(coll.CompareTag("INIMIGOS_TAG") || coll.CompareTag("CHAO_TAG")){
				if(controladorGame.GetCurrentState() == GameStates.INGAME 
					&& controladorGame.GetCurrentState() != GameStates.GAMEOVER){
						contadorTeste++;
						controladorGame.SubSangue(100);
						Explodir();
				}
				
			}
		}catch(System.Exception){
			
		}	
		
	}
	
	/// <summary>
	/// The explosion object is destroyed after 1 s, and the mesh stays hidden until Update shows it
	/// again in the tutorial state.
	/// </summary>
	public void Explodir(){
		minhaExplosao = (GameObject) GameObject.Instantiate(explosaoNavePrefab,this.transform.position,transform.rotation);
		
		//DESATIVAR RENDERIZACAO
		mesh.renderer.enabled = false;
		GameObject.Destroy(minhaExplosao,1);
	}
	
}
