/*
 * Enemy projectile: each frame it reads the game speed percentage from ControladorGame, moves left
 * and slightly upward, and asks to be destroyed. On trigger contacts it checks the other object's
 * tag. When it touches the ship during INGAME, it subtracts damage for its own type through
 * SubSangue and removes itself. controladorGame is looked up in Start, and Update and the trigger
 * handler both depend on it.
 */
using UnityEngine;

public enum TipoDisparoInimigo {TIRO_INIMIGO_TIPO_01 ,TIRO_INIMIGO_TIPO_02, TIRO_INIMIGO_TIPO_03, TIRO_INIMIGO_TIPO_04, TIRO_INIMIGO_TIPO_05};

public class DisparoInimigo : MonoBehaviour {

	public TipoDisparoInimigo tipoDisparoInimigo;
	
	private ControladorGame controladorGame;
	private float percentualAtual;
	private float percentualAnterior;
	private float speedAux;
	private int vidaUtilTiro;
	
	void Start () {
		controladorGame = FindObjectOfType (typeof(ControladorGame)) as ControladorGame;
	}
	
	void Update () {
		percentualAtual = controladorGame.GetPercentualVelocidade ();
		
		if (percentualAtual >= percentualAnterior) {
			// Example: a percentage of 50 gives 50/100 + 16 = 16.5 units per second. The value
			// only changes when the percentage has not dropped, so a shot never slows down.
			speedAux = (percentualAtual/100)+16;
			percentualAnterior = percentualAtual;
		}
		
		transform.position = new Vector3 (transform.position.x - speedAux * Time.deltaTime, transform.position.y+0.005f, transform.position.z); 		
		
		// Each call schedules destruction one second from that call, so the first Update already
		// limits the shot's life to about a second.
		Destroy (gameObject, 1.0f);
	}
	
	public TipoDisparoInimigo GetTipoDisparoInimigo(){
		
		return tipoDisparoInimigo;
	}
	
	/// <summary>
	/// Damage rises by 10 per type, from TIPO_01 = 10 up to TIPO_05 = 50. Any value outside these
	/// cases returns 0.
	/// </summary>
	public int VerificaValorDanoDisparo(TipoDisparoInimigo valor){
		int valorRetorno = 0;
		
		switch (valor) {
		case TipoDisparoInimigo.TIRO_INIMIGO_TIPO_01:
			valorRetorno = 10;
			break;
		case TipoDisparoInimigo.TIRO_INIMIGO_TIPO_02:
			valorRetorno = 20;
			break;
		case TipoDisparoInimigo.TIRO_INIMIGO_TIPO_03:
			valorRetorno = 30;
			break;
		case TipoDisparoInimigo.TIRO_INIMIGO_TIPO_04:
			valorRetorno = 40;
			break;
		case TipoDisparoInimigo.TIRO_INIMIGO_TIPO_05:
			valorRetorno = 50;
			break;
		}
		return valorRetorno;
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		
		
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		
		if (coll.transform.tag == "MUNICAO_TAG") {
			Debug.Log ("Colidiu com uma municao do personagem");
		}
		
		// If reading activeSelf on the collider's object throws, the shot is destroyed and no tag
		// checks run.
		try{
			
			if(coll.gameObject.activeSelf)
			{
			}
		} catch (System.Exception e) {
			
			Destroy(gameObject);
			return;
		}
		
		try{
			// Damage is only applied in INGAME. In any other state a contact with the ship leaves
			// the shot alive.
			if (coll.transform.tag == "NAVE_TAG" && (controladorGame.GetCurrentState () == GameStates.INGAME)) {
				int valorDano = 0;
				valorDano = VerificaValorDanoDisparo(tipoDisparoInimigo);
				controladorGame.SubSangue(valorDano);
				Destroy (gameObject);
				return;
			} else if (coll.transform.tag == "CHAO_TAG" || (coll.transform.tag == "INIMIGOS_TAG" && controladorGame.GetCurrentState () == GameStates.INGAME)) {			
				Destroy (gameObject);
			} else if (coll.transform.tag == "MUNICAOINIMIGO_TAG" && (controladorGame.GetCurrentState () == GameStates.INGAME)) {	
				Destroy (gameObject);
			}
		} catch (System.Exception e) {
			
			// If any of the checks above throws, the shot is only deactivated instead of
			// destroyed.
			gameObject.SetActive (false);
		}
	}
}
