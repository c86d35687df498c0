/*
 * Enemy behaviour. Each frame during INGAME it moves left at a speed derived from the game speed
 * percentage and may bob vertically. Every half second of physics steps it checks three lines for
 * the ship and fires. Hits lower its health; on death it scores, plays a sound, spawns an
 * explosion and a score text, and returns itself to ControladorSpawnsInimigos' inactive list
 * before deactivating. Health is zero until ResetarSangueInimigo sets it by type, so with zero
 * health the first hit kills.
 */
using UnityEngine;

/// <summary>
/// The kind selects the health, damage and score values in the tables below.
/// </summary>
public enum TiposInimigos {INIMIGO_TIPO_1, INIMIGO_TIPO_2, INIMIGO_TIPO_3, INIMIGO_TIPO_4, INIMIGO_TIPO_5};

public class Obstaculos : MonoBehaviour {
	
	public float speed;
	
	public float distanciaParaDestruir;
	public float distanciaParaPontuar;
	
	public TiposInimigos tipoInimigo;
	
	public Transform lineStart_1;
	public Transform lineEnd_1;
	
	public Transform lineStart_2;
	public Transform lineEnd_2;
	
	public Transform lineStart_3;
	public Transform lineEnd_3;
	
	public GameObject missil;
	
	/// <summary>
	/// When false, speed ignores the game speed percentage and becomes speed - 0.015.
	/// </summary>
	public bool usaPercentualVelocidade = true;
	
	public GameObject esplosaoInimigoPrefab;
	public GameObject valorTextMeshPrefab;
	
	/// <summary>
	/// Enables vertical bobbing; estaSubindo holds the current direction and is also flipped by the
	/// screen limits in Update.
	/// </summary>
	public bool movimentacaoDiferenciada;
	public bool estaSubindo;
	
	private GameObject barraEnergiaAux;
	
	private int sangueInimigo;
	
	private float contadorTempoAnimacaoBaleado;
	private bool baleado;
	
	private Animator animatorInimigo;
	
	private GameObject minhaEsplosaoInimigo;
	private GameObject meuValorTextMeshInimigo;
	
	private GameObject disparoInimigo;
	
	private ControladorGame controladorGame;
	private ControladorPause controladorPause;
	private ControladorSpawnsInimigos controladorSpawnsInimigos;
	
	private bool passou;
	
	private float speedAux;
	
	private float percentualAtual;
	private float percentualAnterior;

	/// <summary>
	/// Starting at 1 lets the first eligible physics step fire at once.
	/// </summary>
	private float currentDisparo = 1;
	
	/// <summary>
	/// Captured once in Start, so a reused pooled enemy keeps bobbing around its first spawn
	/// height.
	/// </summary>
	private float posYInicial;
	
	void Start () {

		controladorGame = FindObjectOfType (typeof(ControladorGame)) as ControladorGame;
		controladorPause = FindObjectOfType (typeof(ControladorPause)) as ControladorPause;
		controladorSpawnsInimigos = FindObjectOfType (typeof(ControladorSpawnsInimigos)) as ControladorSpawnsInimigos;
		
		animatorInimigo = (Animator)transform.gameObject.GetComponent (typeof(Animator));
		
		contadorTempoAnimacaoBaleado = 0;
		baleado = false;
		
		posYInicial = transform.position.y;
			
	}
	
	/// <summary>
	/// Reset on every enable because pooled enemies are reactivated rather than recreated.
	/// </summary>
	void OnEnable(){
		passou = false;
	}
	
	void FixedUpdate(){

		// Shooting checks run in the fixed step, only during INGAME and only when not paused.
		if(controladorGame.GetCurrentState () == GameStates.INGAME && !controladorPause.IsPaused() ){
			
			Raycasting();			
		}
	}
	
	public virtual void Raycasting(){
		
		// Two Dimension RayCasting
		Debug.DrawLine(lineStart_1.position, lineEnd_1.position, Color.green);
		Debug.DrawLine(lineStart_2.position, lineEnd_2.position, Color.green);
		Debug.DrawLine(lineStart_3.position, lineEnd_3.position, Color.green);

		// Inside FixedUpdate, deltaTime is the fixed step. With 0.02 it takes 26 steps, 0.52 s, to
		// pass 0.5.
		currentDisparo += Time.deltaTime;
		if(currentDisparo > 0.5f){
			currentDisparo = 0;
			
			// Each line is cast from end to start against NAVE_LAYER only. The first line that
			// hits wins, and every branch spawns the missile at lineStart_2.
			if(Physics2D.Linecast(lineEnd_1.position, lineStart_1.position, 1 << LayerMask.NameToLayer("NAVE_LAYER"))){
				
				disparoInimigo = (GameObject) Instantiate(missil, lineStart_2.position, lineStart_2.rotation);
				
			}else if(Physics2D.Linecast(lineEnd_2.position, lineStart_2.position, 1 << LayerMask.NameToLayer("NAVE_LAYER"))){
				
				disparoInimigo = (GameObject) Instantiate(missil, lineStart_2.position, lineStart_2.rotation);
				
			}else if(Physics2D.Linecast(lineEnd_3.position, lineStart_3.position, 1 << LayerMask.NameToLayer("NAVE_LAYER"))){
				
				disparoInimigo = (GameObject) Instantiate(missil, lineStart_2.position, lineStart_2.rotation);
				
			}
		}
		
		
	}
	
	public virtual TiposInimigos GetTipoInimigo(){
		
		return tipoInimigo;
	}
	
	public virtual void SubSangueInimigo(int valor){
		
		// Example: a TIPO_2 enemy with 25 health hit for 10 drops to 15 and plays the hit sound. A
		// third hit brings it to -5, which kills it.
		sangueInimigo -= valor;
		
    	// Switches to the hit animation; Update switches back 0.4 s after the latest hit.
    	animatorInimigo.GetComponent<Animator>().SetBool("ChamaInimigo_Baleado", true);
		animatorInimigo.GetComponent<Animator>().SetBool("ChamaInimigo_Normal", false);
			
        baleado = true;
		
		contadorTempoAnimacaoBaleado = 0;
		
		// The activeSelf check means hits after deactivation neither score again nor play sounds.
		if(sangueInimigo <= 0 && gameObject.activeSelf){
			
			int meuValor = 0;
	
			meuValor = ValorEmPontosCadaInimigo(tipoInimigo);
			controladorGame.AddScore(meuValor);
			
			ControladorSom.instance.PlaySound(SonsGame.DIE_INIMIGOS);
			
			minhaEsplosaoInimigo = (GameObject) Instantiate(esplosaoInimigoPrefab, transform.position, transform.rotation);
			meuValorTextMeshInimigo = (GameObject) Instantiate(valorTextMeshPrefab, transform.position, transform.rotation);
			
			meuValorTextMeshInimigo.GetComponent<TextMesh>().text = meuValor.ToString();
			
			// The enemy is added to the pool before it is deactivated.
			controladorSpawnsInimigos.AddListaTubesInativos(this.gameObject);
			
			this.gameObject.SetActive (false);
			
			// The explosion instance is removed after one second.
			Destroy(minhaEsplosaoInimigo, 1);
			Destroy(barraEnergiaAux);
		}else if(sangueInimigo > 0 && gameObject.activeSelf){
			
			ControladorSom.instance.PlaySound(SonsGame.ATINGIDO_INIMIGO);
		}
	}
	
	/// <summary>
	/// Health by type is 10, 25, 50, 100 and 120; any other value leaves health unchanged.
	/// </summary>
	public virtual void ResetarSangueInimigo(){
		
		switch (tipoInimigo) {
				case TiposInimigos.INIMIGO_TIPO_1:
					sangueInimigo = 10;
					break;
				case TiposInimigos.INIMIGO_TIPO_2:
					sangueInimigo = 25;
					break;
				case TiposInimigos.INIMIGO_TIPO_3:
					sangueInimigo = 50;
					break;
				case TiposInimigos.INIMIGO_TIPO_4:
					sangueInimigo = 100;
					break;
				case TiposInimigos.INIMIGO_TIPO_5:
					sangueInimigo = 120;
					break;
		}
	}

	/// <summary>
	/// Damage by type is 5, 10, 15, 20 and 30, with 0 for any other value.
	/// </summary>
	public virtual int ValorDanoCadaInimigo(TiposInimigos valor){
		int valorRetorno = 0;
		
		switch (valor) {
		case TiposInimigos.INIMIGO_TIPO_1:
			valorRetorno = 5;
			break;
		case TiposInimigos.INIMIGO_TIPO_2:
			valorRetorno = 10;
			break;
		case TiposInimigos.INIMIGO_TIPO_3:
			valorRetorno = 15;
			break;
		case TiposInimigos.INIMIGO_TIPO_4:
			valorRetorno = 20;
			break;
		case TiposInimigos.INIMIGO_TIPO_5:
			valorRetorno = 30;
			break;
		}
		return valorRetorno;
	}
	
	/// <summary>
	/// Score by type is 5, 15, 25, 50 and 75, with 0 for any other value. This is also the text
	/// shown on death.
	/// </summary>
	public virtual int ValorEmPontosCadaInimigo(TiposInimigos valor){
		int valorRetorno = 0;
		
		switch (valor) {
		case TiposInimigos.INIMIGO_TIPO_1:
			valorRetorno = 5;
			break;
		case TiposInimigos.INIMIGO_TIPO_2:
			valorRetorno = 15;
			break;
		case TiposInimigos.INIMIGO_TIPO_3:
			valorRetorno = 25;
			break;
		case TiposInimigos.INIMIGO_TIPO_4:
			valorRetorno = 50;
			break;
		case TiposInimigos.INIMIGO_TIPO_5:
			valorRetorno = 75;
			break;
		}
		return valorRetorno;
	}
	
	void Update () {
		
		// Animation reset, movement, bobbing and recycling all stop outside INGAME, including
		// PAUSE.
		if(controladorGame.GetCurrentState () == GameStates.INGAME){
		
			contadorTempoAnimacaoBaleado += Time.deltaTime;
			// The counter resets on each hit, so the 0.4 s counts from the latest hit.
			if(baleado && contadorTempoAnimacaoBaleado >= 0.4f) {
				animatorInimigo.GetComponent<Animator>().SetBool("ChamaInimigo_Baleado", false);
				animatorInimigo.GetComponent<Animator>().SetBool("ChamaInimigo_Normal", true);
				contadorTempoAnimacaoBaleado = 0;
				baleado = false; 
			}
		
		
			int auxMais = -1;
			
			percentualAtual = controladorGame.GetPercentualVelocidade ();
			
			if(usaPercentualVelocidade){
				if (percentualAtual >= percentualAnterior) {
					// Example: speed -4 and a percentage of 150 give -1.5 - 4 = -5.5. The value
					// only updates when the percentage has not fallen.
					speedAux = (percentualAtual/100) * auxMais + speed;
					percentualAnterior = percentualAtual;
				}
			} else {
				speedAux = -0.015f + speed;
			}
			
			transform.position = transform.position + new Vector3(speedAux,0,0) * Time.deltaTime;
			
			if(movimentacaoDiferenciada){
				
				// For a positive start the band is half the start height on each side: a start of
				// 2 bobs between 1 and 3. Otherwise it is 2 units each side: a start of -1 bobs
				// between -3 and 1. Steps are 0.03 per frame.
				if(posYInicial > 0){
					if(estaSubindo){
						
						if(transform.position.y <= (posYInicial+posYInicial/2)){
							transform.position = new Vector3(transform.position.x, transform.position.y+0.03f, transform.position.z);
						}else
							estaSubindo = false;
					
					}else {
						
						if(transform.position.y >= (posYInicial-posYInicial/2)){
							transform.position = new Vector3(transform.position.x, transform.position.y-0.03f, transform.position.z);
						}else
							estaSubindo = true;
					}
				}else{
					if(estaSubindo){
						
						if(transform.position.y <= (posYInicial+2)){
							transform.position = new Vector3(transform.position.x, transform.position.y+0.03f, transform.position.z);
						}else
							estaSubindo = false;
					
					}else {
						
						if(transform.position.y >= (posYInicial-2)){
							transform.position = new Vector3(transform.position.x, transform.position.y-0.03f, transform.position.z);
						}else
							estaSubindo = true;
					}
				}
			}
				
			// The screen limits override the direction: above 3.9 it heads down and below -3 it
			// heads up.
			if(transform.position.y >= 3.9f){
				estaSubindo = false;
			}
			
			if(transform.position.y <= -3){
				estaSubindo = true;
			}
			
			// Past x -13 the enemy goes back to the pool and is hidden.
			if(transform.position.x <= -13){
				
				controladorSpawnsInimigos.AddListaTubesInativos(this.gameObject);
			
				gameObject.SetActive (false);			
			}
			
			// Marks the enemy as past once its x plus 1.6 is left of the player; OnEnable clears
			// the mark.
			if(transform.position.x+1.6f < controladorGame.player.position.x && passou == false){
				passou = true;
			}
			
		}
	}
}
