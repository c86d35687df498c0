using UnityEngine;

/// <summary>
/// Pooled object that moves left and is deactivated after tempoObjeto seconds, past x -16, or
/// outside play and pause.
/// </summary>
public class MovimentoObjetos : MonoBehaviour {
	
	public float speed;	
	public float tempoObjeto = 0;
	private ControladorGame controladorGame;
	private ControladorSpawnObjetos2 controladorSpawnObjetos2;
	private ControladorSpawns controladorSpawns;
	
	private float percentualAtual;
	private float percentualAnterior;
	private float speedAux;
	private float currentTempoObjeto;
	private bool unicaVez;
	
	void Start () {
		controladorGame = FindObjectOfType (typeof(ControladorGame)) as ControladorGame;
		controladorSpawnObjetos2 = FindObjectOfType (typeof(ControladorSpawnObjetos2)) as ControladorSpawnObjetos2;
		controladorSpawns = FindObjectOfType (typeof(ControladorSpawns)) as ControladorSpawns;
	}
	
	void Update () {
		
		int auxMais = -1;
		
		percentualAtual = controladorGame.GetPercentualVelocidade ();
		
		// Speed only updates while the percentage rises. Example: speed -5 at 200 percent gives
		// -2/... = -7 units per second.
		if (percentualAtual >= percentualAnterior) {
			speedAux = (percentualAtual/100) * auxMais + speed;
			percentualAnterior = percentualAtual;
		}
		
		if(controladorGame.GetCurrentState () == GameStates.INGAME)
			transform.position = transform.position + new Vector3(speedAux,0,0) * Time.deltaTime;
		
		// Lifetime counts during pause too. At timeout or past x -16 the object is hidden and goes
		// to ControladorSpawnObjetos2's inactive list, save one that ControladorSpawns keeps to reuse.
		currentTempoObjeto += Time.deltaTime;
		
		// Controle de tempo que o objeto vai ficar na tela, antes de sumir 
		if (currentTempoObjeto >= tempoObjeto) {
			currentTempoObjeto = 0;
			if (!controladorSpawns.listaTubes.Contains(gameObject))
				controladorSpawnObjetos2.AddListaTubesInativos(this.gameObject);
			this.gameObject.SetActive(false);
		}
		
		
		if(transform.position.x < -16){
			if (!controladorSpawns.listaTubes.Contains(gameObject))
				controladorSpawnObjetos2.AddListaTubesInativos(this.gameObject);
			gameObject.SetActive (false);
		}
		
		// Anything other than INGAME or PAUSE hides the object.
		if (controladorGame.GetCurrentState () != GameStates.INGAME && controladorGame.GetCurrentState() != GameStates.PAUSE) {

			gameObject.SetActive (false);			
		}
	}
}
