/*
 * Turns mouse clicks on 3D button objects into game actions. On left-button release it casts a ray
 * from the camera and compares the name of the object hit against the button names, calling the
 * matching method on the ControladorGame found at start. BT_ScoreTotal also uses the game-over
 * controller. The sound and music buttons flip PlayerPrefs strings between "SIM" and "NAO". BT_Sim
 * only sets fecharJogo, and the end of Update saves prefs and quits.
 */
using UnityEngine;

[System.Serializable]
public class BotoesMensagens : MonoBehaviour {
	
	//variaveis
	public Camera cam;

	private ControladorGame controladorGame;
	private ControladorGameOverNew controladorGameOver;
	private bool fecharJogo = false;
	
	private bool chamaGUI = false;
	public GUIStyle skin;
	
	
	// Use this for initialization
	void Start () {
		
		// Both controllers are looked up once here, so any click that uses one will throw if that
		// controller is not in the scene.
		controladorGame = (ControladorGame)GameObject.FindObjectOfType(typeof(ControladorGame));
		controladorGameOver = (ControladorGameOverNew)GameObject.FindObjectOfType(typeof(ControladorGameOverNew));
		chamaGUI = false;
		fecharJogo = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonUp(0)){
					 	Ray ray = cam.ScreenPointToRay(Input.mousePosition);
				    	RaycastHit hit = new RaycastHit();
						// The ray reaches only 100 units, and its bool result is ignored, so a
						// miss leaves hit.transform null.
						Physics.Raycast(ray, out hit, 100);        
						
						// On a miss, reading the name throws, and Update returns before any name
						// comparison and before the fecharJogo check for this frame.
						try{
								string nomeObjeto = hit.transform.name;
									
							} catch(System.Exception){
								return;
							}
						
 						// The two game-over buttons are separate ifs outside the else-if chain
 						// below, so that chain is still evaluated for the same click.
 						if(hit.transform.name == "BT_Continua_Game_Over"){
							 controladorGame.HideBotoesGameOver();
						 	controladorGame.CallGameContinue();
					 	}
						
						
						if(hit.transform.name == "BT_Quit_GameOver"){
							 controladorGame.HideBotoesGameOver();
							controladorGame.CallGameExit();
							controladorGame.FecharJogoPublico();
					 	}
						
						
						
						// Only BT_OK and BT_Restart start the tutorial with the flag set to true,
						// while the presentation buttons pass false.
						if(hit.transform.name == "BT_OK" || hit.transform.name == "BT_Restart"){
							controladorGame.SetPrimeiraVezTutorialPodeComecar(true);
							controladorGame.CallGameTutorial();
							
						}else if(hit.transform.name == "BT_MENU"){
						 	controladorGame.CallMainMenu();
					 	
						 } else if(hit.transform.name == "BT_Jogar"){
							PararMusicaCorrente();
							controladorGame.SetPrimeiraVezTutorialPodeComecar(false);
							controladorGame.ExitMercado();
						} else if(hit.transform.name == "BT_Play_Apresentacao" ){
							controladorGame.SetPrimeiraVezTutorialPodeComecar(false);
						 	controladorGame.CallGameTutorial();
						} else if(hit.transform.name == "BT_New_Game_Apresentacao"){
							// NO TUTORIAL ZERA
							controladorGame.ZerarTudo();
							controladorGame.SetPrimeiraVezTutorialPodeComecar(false);
						 	controladorGame.CallGameTutorial();
						} else if(hit.transform.name == "BT_Mercado"){
							PararMusicaCorrente();
						 	controladorGame.CallMercado();
						}else if(hit.transform.name == "BT_ScoreTotal"){
							// The current score is handed to the game-over controller and prefs
							// are flushed before the market opens.
							controladorGameOver.SetScoreSaidaGameParaMercado(controladorGame.GetScore());
							PlayerPrefs.Save();
							
							PararMusicaCorrente();
						 	controladorGame.CallMercado();
						}else if(hit.transform.name == "BT_Quit"){
						 	controladorGame.CallConfirmacaoSaida();
					 	} else if(hit.transform.name == "BT_Sim"){
						 	// Quitting waits until the check at the end of this Update.
						 	fecharJogo = true;
					 	} else if(hit.transform.name == "BT_Nao"){
						 	controladorGame.ExitConfirmacaoSaida();
					 	}else if(hit.transform.name == "BT_GameOverContinue"){
						 	controladorGame.ExitGameOverNew();
					 	}else if(hit.transform.name == "BT_GameOverNo"){
						 	controladorGame.FecharJogoDireto();
						} else if(hit.transform.name == "BT_Som"){
							// Any stored value other than "SIM", including an unset key, switches
							// the setting to "SIM".
							if(PlayerPrefs.GetString("Som") == "SIM"){
								PlayerPrefs.SetString("Som","NAO");	
							}else{
								PlayerPrefs.SetString("Som","SIM");	
							}
						}else if(hit.transform.name == "BT_Musica"){
							if(PlayerPrefs.GetString("Musica") == "SIM"){
								PlayerPrefs.SetString("Musica","NAO");	
								// Turning music off also stops the current track, but turning it
								// on does not start one here.
								PararMusicaCorrente();
							}else{
								PlayerPrefs.SetString("Musica","SIM");	
							}
						}	
		}
		
		if(fecharJogo){
			PlayerPrefs.Save();
			Application.Quit();
		}
	}
	
	
	/// <summary>
	/// Stops the track only when the ControladorMusica singleton reports that it is playing.
	/// </summary>
	public void PararMusicaCorrente(){
		
		if(ControladorMusica.instance.IsPlay())
			ControladorMusica.instance.PararMusica();
	}
	
	
}
