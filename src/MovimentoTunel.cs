/*
 * Moves a tunnel piece left during INGAME at a speed derived from the game speed percentage. Part
 * way through its lifetime it calls SetFechouTunel(true) once. It destroys itself when tempoTunel
 * elapses or when the state is RANKING or GAMEOVER.
 */
using UnityEngine;

public class MovimentoTunel : MonoBehaviour {
	
	public float speed;
	
	public float tempoTunel = 0;
	
	private ControladorGame controladorGame;
	
	
	private float percentualAtual;
	private float percentualAnterior;
	private float speedAux;
	private float currentTempoTunel;	
	private bool unicaVez;
	
	void Start () {	
		controladorGame = FindObjectOfType (typeof(ControladorGame)) as ControladorGame;
	}
	
	void Update () {
		
		
		int auxMais = -1;
		
		percentualAtual = controladorGame.GetPercentualVelocidade ();
		
		if (percentualAtual >= percentualAnterior) {
			// Example: speed -5 and a percentage of 200 give 200/100 * -1 + -5 = -7.
			speedAux = (percentualAtual/100) * auxMais + speed;
			percentualAnterior = percentualAtual;
		}
		
		
		if(controladorGame.GetCurrentState () == GameStates.INGAME)
			transform.position = transform.position + new Vector3(speedAux,0,0) * Time.deltaTime;
		
		// Time counts in every state, including pause.
		currentTempoTunel += Time.deltaTime;
		
		// Controle de tempo que o tunel vai ficar na tela, antes de sumir 
		if (currentTempoTunel >= tempoTunel || controladorGame.GetCurrentState() == GameStates.RANKING || controladorGame.GetCurrentState() == GameStates.GAMEOVER) 
		{
			// This check comes first, so on the frame the lifetime ends the tunnel is destroyed
			// and the signal below is skipped.
			Destroy (this.gameObject);
		} 
		else if(currentTempoTunel >= tempoTunel/1.5f - speedAux*auxMais/10 && !unicaVez){											
			
			// The threshold works out to tempoTunel/1.5 + speedAux/10. With tempoTunel 9 and
			// speedAux -7 that is 6 - 0.7 = 5.3 s, so faster tunnels signal sooner. unicaVez
			// limits this to one call per instance.
			controladorGame.SetFechouTunel(true);
			
			unicaVez = true;			
			
		}
	}
}
