/*
 * Runs a Unity game's screen flow as a state machine. Update switches on currentState each frame
 * to run timers, refresh the HUD and pin the player. Public Call/Exit methods, invoked by menus
 * and other scripts, swap which camera, menu and scenery objects are active and set the next
 * state. Score, health (sangue) and lives (vida) live here and are changed through AddScore,
 * SubSangue and SubVida, which drive speed bands, tunnel scenery changes and game over.
 * PlayerPrefs holds the persistent money, upgrades and sound flags, and is saved before quitting.
 */
using System;
using UnityEngine;

[Serializable]
public class ControladorGame : MonoBehaviour {
	public Transform player;
	public Transform naveMesh;
	public TextMesh numberScore;
	public TextMesh shadowScore;
	public TextMesh totalScore;
	public TextMesh shadowTotalScore;
	public GameObject carrinhoDeCompras;
	public GameObject carrinhoCompleto;
	public TextMesh versaoTela;
	public string versaoTelaModificar;

	public float tempoRestarte;
	public GameObject tutorial;
	/// <summary>
	/// Health from 0 to 100. StartGame and SubVida set it to 100, SubSangue lowers it, and
	/// AtualizaBarraEnergia draws it as ten segments.
	/// </summary>
	public int sangue;
	/// <summary>
	/// Lives. StartGame sets it to 1, so the first time sangue reaches zero the run ends.
	/// </summary>
	public int vida;
	public Camera cameraPrincipal;
	public Camera cameraMercado;
	public Camera cameraPause;
	public Camera cameraApresentacao;
	public Camera cameraSplashScreen;
	public Camera cameraMenu;
	public GameObject menuOpcoes;
	public GameObject menuPause;
	public GameObject menuApresentacao;
	public GameObject menuPrincipal;
	public GameObject screenContinuar;
	public GameObject screenExit;
	public GameObject screenDefault;
	public GameObject cenario_01;
	public GameObject cenario_02;
	public GameObject cenario_03;
	public GameObject splashScreen;
	public float tempoSplashScreen;
	public float tempoApresentacao;
	public float tempoGameOverContinue;
	public float tempoGameOverExit;
	public GameObject botaoGameOverContinuar;
	public GameObject botaoGameOverSair;
	public GameObject GameOverQuadrado;
	public GameObject localConfirmacaoSaidaPrincipal;
	public GameObject localConfirmacaoSaidaMercado;
	public GameObject localConfirmacaoSaidaPause;
	public GameObject localConfirmacaoSaidaMenu;
	public GameObject tunel;
	/// <summary>
	/// Set through SetFechouTunel. While the state is INGAME and this is true, Update calls
	/// ChamadaTunel every frame until a pending scenery swap clears it.
	/// </summary>
	public bool tunelFechouCenario;
	public Transform localInicialTunel;
	/// <summary>
	/// The primeiraVez flags allow one tunnel per score band per run. The muda flags mark a scenery
	/// swap that ChamadaTunel has not yet applied. ResetGame clears all four.
	/// </summary>
	public bool primeiraVezTunel_01;
	public bool primeiraVezTunel_02;
	public bool mudaTunel_01;
	public bool mudaTunel_02;
	/// <summary>
	/// Needs at least ten elements. Segment i is lit when sangue is greater than 10*i.
	/// </summary>
	public GameObject[] sangueParcial;
	public GameObject barraEnergia;
	public GUIStyle skin;
	/// <summary>
	/// While true, OnGUI draws the exit dialog. The No button sets it back to false.
	/// </summary>
	public bool chamaGUI;
	Animator animatorPlayer;

	float currentTempoSplashScreen;
	float currentTempoApresentacao;
	float currentTimeGameOverContinue;
	float currentTimeGameOverExit;
	float currentTimeToRestart;
	int score;
	Vector3 startPositionPlayer;
	/// <summary>
	/// Starts at SPLASHSCREEN, so the first frames run the splash timer.
	/// </summary>
	GameStates currentState = GameStates.SPLASHSCREEN;
	ControladorGameOverNew controladorGameOver;
	ControladorSpawnsInimigos controladorSpawnsInimigos;
	bool canPlay;
	float currentTimeToPlayAgain;
	/// <summary>
	/// Set by the score bands in AddScore, reset to 0 by StartGame, and read through
	/// GetPercentualVelocidade.
	/// </summary>
	float percentualVelocidade;
	bool primeiraVezTutorial;
	bool primeiraVezTutorialPodeComecar;
	/// <summary>
	/// Counts seconds since the last hit. Update uses it to end the hit animation.
	/// </summary>
	float contadorTempoAnimacaoBaleado;
	bool baleado;
	/// <summary>
	/// When set, the next Update saves PlayerPrefs and quits.
	/// </summary>
	bool fecharJogo;
	string qualCenarioEsta;


	// Use this for initialization
	void Start () {
		// Start writes these four PlayerPrefs keys every launch with what was saved before; the
		// values here stand only for a key that was never saved.
		PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0));
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 2));
		PlayerPrefs.SetInt("Arma", PlayerPrefs.GetInt("Arma", 3));
		PlayerPrefs.SetInt("Forca", PlayerPrefs.GetInt("Forca", 3));


		// When the key is missing, ZerarTudo overwrites the values written above with 0. For
		// example, on a first launch Money is written as 2 and then becomes 0.
		if(!PlayerPrefs.HasKey("NOVO_USUARIO"))
			ZerarTudo();



		// Captured once. Most states snap the player back to this position every frame.
		startPositionPlayer = player.position;
		// FindObjectOfType returns null when no such component is in the scene, and later calls
		// such as HideGameOver would then throw.
		controladorGameOver = FindObjectOfType (typeof(ControladorGameOverNew)) as ControladorGameOverNew;
		controladorSpawnsInimigos = FindObjectOfType (typeof(ControladorSpawnsInimigos)) as ControladorSpawnsInimigos;
		animatorPlayer = naveMesh.GetComponent (typeof(Animator)) as Animator;
		contadorTempoAnimacaoBaleado = 0;
		baleado = false;

		chamaGUI = false;
		fecharJogo = false;

	}

	void OnGUI()
	{
		// The dialog is drawn only outside the splash and presentation screens. While it is shown,
		// time is held at 0 on every GUI pass until No restores it or Yes sets fecharJogo.
		if (chamaGUI) 
			if (currentState != GameStates.SPLASHSCREEN 
				&& currentState != GameStates.APRESENTACAO ) {
					Time.timeScale = 0f;

					// Sizes are fractions of the screen. On a 1400x1000 screen the box is at
					// (200,200) and measures 1000x500. Yes sits at about (350,476) and No at about
					// (823,476), each 233x125 (width/6 uses integer division).
					GUI.Box(
						new Rect(Screen.width/7f,Screen.height/5, (Screen.width/1.4f) , (Screen.height/2f)),
						" Sure you want to exit?",skin);


					if(GUI.Button(
						new Rect(Screen.width/4f, Screen.height/2.1f, ( Screen.width/6 ), ( Screen.height/8 ) ),
						"Yes"))
					   fecharJogo = true;	
					if(GUI.Button(
						new Rect(Screen.width/1.7f, Screen.height/2.1f, ( Screen.width/6 ), ( Screen.height/8 ) ),
						"No"))
					   {
					   	Time.timeScale = 1;
						chamaGUI = false;
					   }
			}
	
	}

	/// <summary>
	/// Shows the same confirmation panel that Escape opens.
	/// </summary>
	void OnApplicationQuit(){
		CallConfirmacaoSaida ();
	}

	// Update is called once per frame
	void Update () {

		// All timers below use Time.deltaTime, so they stall while PausarGame(true) holds
		// timeScale at 0.
		switch (currentState) {
				case GameStates.SPLASHSCREEN:
						ChamaSplashScreen ();
						currentTempoSplashScreen += Time.deltaTime;
						if (currentTempoSplashScreen >= tempoSplashScreen) {
							ExitSplashScreen ();
							currentState = GameStates.APRESENTACAO;
						}
						break;
				case GameStates.APRESENTACAO:
			// CallApresentacao runs every frame in this state until another method, such as
			// CallGameTutorial, changes currentState.
			CallApresentacao ();
						break;
				// After tempoGameOverContinue seconds, hides the continue screen and restarts
				// through the tutorial with the start gate cleared.
				case GameStates.GAMEOVERCONTINUE:
						currentTimeGameOverContinue += Time.deltaTime;
						if (currentTimeGameOverContinue > tempoGameOverContinue) {
								currentTimeGameOverContinue = 0;
								screenContinuar.SetActive (false);
								GameOverQuadrado.SetActive (false);
								SetPrimeiraVezTutorialPodeComecar (false);
								CallGameTutorial ();		
						}
						break;
				// After tempoGameOverExit seconds, hides the screens and asks Update to quit.
				case GameStates.GAMEOVEREXIT:
						currentTimeGameOverExit += Time.deltaTime;
						if (currentTimeGameOverExit > tempoGameOverExit) {
								currentTimeGameOverExit = 0;
								screenExit.SetActive (false);
								GameOverQuadrado.SetActive (false);
								FecharJogoDireto ();	
						}
						break;
				// Runs for a single frame, showing the main menu and moving on to MAINMENU.
				case GameStates.START:
						player.position = startPositionPlayer;						
						currentState = GameStates.MAINMENU;
						menuPrincipal.SetActive (true);
						player.gameObject.SetActive (false);
						break;
				case GameStates.MAINMENU:
						player.position = startPositionPlayer;
						break;
				case GameStates.PAUSE:
						break;
				// Sets canPlay once more than 0.2 s have passed. The counter restarts, so canPlay
				// keeps being set roughly every 0.2 s. Only the GAMEOVER branch clears it.
				case GameStates.TUTORIAL:
						player.position = startPositionPlayer;
						currentTimeToPlayAgain += Time.deltaTime;
						if (currentTimeToPlayAgain > 0.2f) {
								currentTimeToPlayAgain = 0;
								canPlay = true;
						}
						break;
				case GameStates.WAITGAME:
						player.position = startPositionPlayer;
						break;
				// Redraws the score and the energy bar each frame and pins the player to z = -6.
				case GameStates.INGAME:
						numberScore.text = "$ " + score.ToString ();
						shadowScore.text = "$ " + score.ToString ();
						AtualizaBarraEnergia ();
						versaoTela.text = versaoTelaModificar;

						int posZ = -6;

						Vector3 pos = player.position;
						pos.z = posZ;
						player.position = pos;
						break;
				// After tempoRestarte seconds, passes the final score to the game-over controller
				// once, because the state then moves to RANKING.
				case GameStates.GAMEOVER:
						currentTimeToRestart += Time.deltaTime;
						if (currentTimeToRestart > tempoRestarte) {
								currentTimeToRestart = 0;
								currentState = GameStates.RANKING;
								controladorGameOver.SetGameOver (score);
							canPlay = false;
						}
						break;
				// Keeps the HUD hidden on every frame while the ranking is shown.
				case GameStates.RANKING:
						numberScore.renderer.enabled = false;
						shadowScore.renderer.enabled = false;
						totalScore.renderer.enabled = false;
						shadowTotalScore.renderer.enabled = false;
						carrinhoDeCompras.renderer.enabled = false;
						DesabilitaBarraEnergia_CarrinhCompras();
						versaoTela.renderer.enabled = false;
						player.position = startPositionPlayer;
						break;
				case GameStates.MERCADO:
						player.position = startPositionPlayer;
						break;
				default:
					break;
		}


		// The counter grows on every frame, and SubSangue zeroes it on each hit, so the normal
		// animation returns 0.25 s after the last hit. For example, hits at t=0 and t=0.1 give
		// normal at about t=0.35.
		contadorTempoAnimacaoBaleado += Time.deltaTime;
		if(baleado){
			if(contadorTempoAnimacaoBaleado >= 0.25f) {
				(player.GetComponent (typeof(Comportamentos)) as Comportamentos).ChamaAnimacaoPersonagemNormal();
				contadorTempoAnimacaoBaleado = 0;
				baleado = false;
			}
		}
	

		if (Input.GetKeyDown (KeyCode.Escape))
			CallConfirmacaoSaida ();

		// Saving before Quit makes the PlayerPrefs changes persist.
		if (fecharJogo) {
			PlayerPrefs.Save();
			UnityEngine.Application.Quit();
				
		}

		// The tunnel scenery swap happens only during play.
		if (currentState == GameStates.INGAME )
			if(tunelFechouCenario) {
				ChamadaTunel ();
		}
	}



	/// <summary>
	/// Hides the default screen; the quit itself happens in the next Update.
	/// </summary>
	public void FecharJogoPublico(){
		screenDefault.SetActive(false);
		fecharJogo = true;
	}

	public void FecharJogoDireto(){
			fecharJogo = true;
	}
	
	public void ExitGameOverNew() {
		SetPrimeiraVezTutorialPodeComecar (false);
		CallGameTutorial ();
	}

	public void ExitGameOverDefault() {
			screenContinuar.SetActive(true);
	}

	/// <summary>
	/// CallGameExit and CallGameContinue only show a screen and set a timed state. Update finishes
	/// the transition when the timer expires.
	/// </summary>
	public void CallGameExit() {		
			screenExit.SetActive(true);
			screenDefault.SetActive(false);
			currentState = GameStates.GAMEOVEREXIT;
	}

	public void CallGameContinue() {
			screenContinuar.SetActive(true);
			screenDefault.SetActive(false);
			currentState = GameStates.GAMEOVERCONTINUE;
	}
	
	public void HideBotoesGameOver() {
			GameOverQuadrado.SetActive(true);
			botaoGameOverContinuar.SetActive(false);
			botaoGameOverSair.SetActive (false);
	}

	/// <summary>
	/// Lights the first ceil(sangue/10) segments, from 0 to 10, and turns the rest off. For
	/// example, sangue 35 takes the "&gt; 30" branch, so segments 0 to 3 are on and 4 to 9 are off.
	/// Zero or negative health lights none.
	/// </summary>
	public void AtualizaBarraEnergia(){		
		int i;

			if(sangue > 90){
				for(i = 0; i < 10; i++)
					sangueParcial[i].SetActive(true);
			}else if(sangue > 80){
				for(i = 0; i < 9; i++)
					sangueParcial[i].SetActive(true);
	
				sangueParcial[9].SetActive(false);
	
			}else if(sangue > 70){
				for(i = 0; i < 8; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 8; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 60){
				for(i = 0; i < 7; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 7; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 50){
				for(i = 0; i < 6; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 6; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 40){
				for(i = 0; i < 5; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 5; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 30){
				for(i = 0; i < 4; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 4; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 20){
				for(i = 0; i < 3; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 3; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 10){
				for(i = 0; i < 2; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 2; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else if(sangue > 0){
				for(i = 0; i < 1; i++)
					sangueParcial[i].SetActive(true);
	
				for(i = 1; i < 10; i++)
					sangueParcial[i].SetActive(false);
	
			}else{


				for(i = 0; i < 10; i++)
					sangueParcial[i].SetActive(false);

			}
	
	
	}

	/// <summary>
	/// Resets progress and sound flags and saves them. Writing NOVO_USUARIO keeps Start from
	/// calling this again on later launches.
	/// </summary>
	public void ZerarTudo(){
		PlayerPrefs.SetInt("Score", 0);
		PlayerPrefs.SetInt("Money", 0);
		PlayerPrefs.SetInt("Arma", 0);
		PlayerPrefs.SetInt("Forca", 0);
		PlayerPrefs.SetString("Som", "SIM");
		PlayerPrefs.SetString("Musica", "SIM");
		PlayerPrefs.SetString ("NOVO_USUARIO", "NAO");
	
		PlayerPrefs.Save();
	}

	/// <summary>
	/// This method and DesabilitaBarraEnergia_CarrinhCompras toggle the bar and both cart objects
	/// together.
	/// </summary>
	public void HabilitaBarraEnergia_CarrinhCompras(){
		barraEnergia.SetActive (true);
		carrinhoDeCompras.SetActive (true);
		carrinhoCompleto.SetActive (true);
	}

	public void DesabilitaBarraEnergia_CarrinhCompras(){
		barraEnergia.SetActive (false);
		carrinhoDeCompras.SetActive (false);
		carrinhoCompleto.SetActive (false);
	}


	/// <summary>
	/// Chooses a panel by checking camera objects in a fixed order. Nothing happens during the
	/// presentation or splash, or when no listed camera is active. Only the in-game branch freezes
	/// time and enters PAUSE, and it is skipped in TUTORIAL. The confirmation music starts only
	/// when no music is playing.
	/// </summary>
	public void CallConfirmacaoSaida(){
		if(cameraApresentacao.gameObject.activeSelf)
			return;
		if(cameraSplashScreen.gameObject.activeSelf)
			return;
		if(cameraPrincipal.gameObject.activeSelf && currentState != GameStates.TUTORIAL) {
			PausarGame(true);
			currentState = GameStates.PAUSE;	
			if(!ControladorMusica.instance.IsPlay()){					
				ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_CONFIRMACAO_SAIDA);
				ControladorMusica.instance.PausaMusica(false);
			}
			localConfirmacaoSaidaPrincipal.SetActive(true);
		}
		else if(cameraMercado.gameObject.activeSelf){
			if(!ControladorMusica.instance.IsPlay()){				
				ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_CONFIRMACAO_SAIDA);
				ControladorMusica.instance.PausaMusica(false);
			}
			localConfirmacaoSaidaMercado.SetActive(true);
			
		}else if(cameraPause.gameObject.activeSelf){
			if(!ControladorMusica.instance.IsPlay()){				
				ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_CONFIRMACAO_SAIDA);
				ControladorMusica.instance.PausaMusica(false);
			}
			localConfirmacaoSaidaPause.SetActive(true);
		}
		else if(cameraMenu.gameObject.activeSelf){
			if(!ControladorMusica.instance.IsPlay()){				
				ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_CONFIRMACAO_SAIDA);
				ControladorMusica.instance.PausaMusica(false);
			}
			localConfirmacaoSaidaMenu.SetActive(true);
		}
	}

	/// <summary>
	/// Hides all four panels whichever one was shown and resumes time. The state returns to INGAME
	/// only when the main camera is active.
	/// </summary>
	public void ExitConfirmacaoSaida(){
		PararMusicaCorrente ();
		PausarGame (false);
		localConfirmacaoSaidaPrincipal.SetActive (false);
		localConfirmacaoSaidaMercado.SetActive (false);
		localConfirmacaoSaidaPause.SetActive(false);
		localConfirmacaoSaidaMenu.SetActive(false);
		if (cameraPrincipal.gameObject.activeSelf)			
			currentState = GameStates.INGAME;
	}

	public void PausarGame(bool status) {
		if(status)
			Time.timeScale = 0;
		else
			Time.timeScale = 1;
	}

	/// <summary>
	/// Lowering the depth and disabling the camera keeps it from rendering over the next screens.
	/// </summary>
	public void ExitSplashScreen() {
		splashScreen.SetActive (false);
		cameraSplashScreen.depth = -2;
		cameraSplashScreen.enabled = false;
		cameraSplashScreen.gameObject.SetActive (false);
	}

	public void ChamaSplashScreen(){
		currentState = GameStates.SPLASHSCREEN;
		splashScreen.SetActive (true);
	}

	public bool GetPrimeiraVezTutorial() {
		return primeiraVezTutorial;
	}

	public bool GetPrimeiraVezTutorialPodeComecar() {
		return primeiraVezTutorialPodeComecar;
	}

	public void SetPrimeiraVezTutorialPodeComecar(bool valor) {
		primeiraVezTutorialPodeComecar = valor;
	}

	/// <summary>
	/// Hides all three scenery objects so only the presentation menu is seen.
	/// </summary>
	public void CallApresentacao() {
		currentState = GameStates.APRESENTACAO;
		ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_ABERTURA);
		menuApresentacao.SetActive (true);
		cameraApresentacao.depth = 0;
		cameraApresentacao.enabled = true;
		cameraApresentacao.gameObject.SetActive (true);

		//Cenario	
		cenario_01.SetActive (false);
		cenario_02.SetActive (false);
		cenario_03.SetActive (false);
	}

	public void ExitApresentacao() {
		PararMusicaCorrente ();
		menuApresentacao.SetActive (false);
		cameraApresentacao.depth = -2;
		cameraApresentacao.enabled = false;
		cameraApresentacao.gameObject.SetActive (false);
	}

	/// <summary>
	/// Sets score, lives, health and speed for a new run and shows the HUD with the saved Money
	/// total. It does not touch the tunnel flags or qualCenarioEsta, so ResetStartGame calls
	/// ResetGame first.
	/// </summary>
	public void StartGame() {
			ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_JOGO);
			currentState = GameStates.INGAME;
			numberScore.renderer.enabled = true;
			shadowScore.renderer.enabled = true;
			totalScore.renderer.enabled = true;
			shadowTotalScore.renderer.enabled = true;
			carrinhoDeCompras.renderer.enabled = true;
			totalScore.text = "$ " + PlayerPrefs.GetInt ("Money").ToString ();
			shadowTotalScore.text = "$ " + PlayerPrefs.GetInt ("Money").ToString ();
			HabilitaBarraEnergia_CarrinhCompras ();
			versaoTela.renderer.enabled = true;
			score = 0;			
			vida = 1;
			sangue = 100;
			controladorGameOver.HideGameOver ();
			tutorial.SetActive (false);
			percentualVelocidade = 0;
			controladorSpawnsInimigos.DestruirListaTubesInativos ();
			//Cenario
			cenario_01.SetActive (true);
			cenario_02.SetActive (false);
			cenario_03.SetActive (false);
	
	}

	public GameStates GetCurrentState() {
		return currentState;
	}

	/// <summary>
	/// Music stops on every call. The fade, the cleanup and the state change happen once, because
	/// GAMEOVER and RANKING are excluded. The game-over sound follows 1.6 s later through Invoke.
	/// </summary>
	public void CallGameOVer() {
		PararMusicaCorrente ();
		if (currentState != GameStates.GAMEOVER)
		if (currentState != GameStates.RANKING) {
			controladorGameOver.ShowFade ();
			controladorSpawnsInimigos.DestruirListaTubesInativos ();
			currentState = GameStates.GAMEOVER;
			Invoke ("SomGameOver", 1.6f);
		}
	}
	

	public void SomGameOver() {		
		ControladorSom.instance.PlaySound(SonsGame.GAMEOVER);
	}

	/// <summary>
	/// The tutorial object is shown only the first time in a session, since primeiraVezTutorial is
	/// not stored in PlayerPrefs. ExitApresentacao runs on every call, which also stops the current
	/// music.
	/// </summary>
	public void CallGameTutorial() {
		ExitApresentacao ();
		currentState = GameStates.TUTORIAL;
		naveMesh.renderer.enabled = true;
		if (!primeiraVezTutorial) {
			tutorial.SetActive (true);
			primeiraVezTutorial = true;
		} else
			tutorial.SetActive (false);
		player.gameObject.SetActive (true);
		controladorGameOver.HideGameOver ();
		HideMenu ();
		ResetGame();
		cameraPrincipal.depth = 0;
		cameraPrincipal.enabled = true;
		cameraPrincipal.gameObject.SetActive (true);
		//Cenario
		cenario_01.SetActive (true);
		cenario_02.SetActive (false);
		cenario_03.SetActive (false);
	}

	/// <summary>
	/// Returns from the market to the main camera in TUTORIAL, then resets the run.
	/// </summary>
	public void ExitMercado() {
		cameraPrincipal.depth = 0;
		cameraPrincipal.enabled = true;
		cameraPrincipal.gameObject.SetActive (true);
		menuOpcoes.SetActive(false);
		cameraMercado.depth = -1;
		cameraMercado.enabled = false;
		cameraMercado.gameObject.SetActive (false);
		currentState = GameStates.TUTORIAL;
		menuPrincipal.SetActive (false);
		player.gameObject.SetActive (true);
		controladorGameOver.HideGameOver ();		

		//Cenario
		cenario_01.SetActive (true);
		cenario_02.SetActive (false);
		cenario_03.SetActive (false);


		ResetGame();
	}

	/// <summary>
	/// Hides the main camera and shows the market camera and the options menu.
	/// </summary>
	public void CallMercado() {
		ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_MERCADO);
		controladorGameOver.HideGameOver ();
		HideMenu ();
		currentState = GameStates.MERCADO;
		cameraPrincipal.depth = -1;
		cameraPrincipal.enabled = false;
		cameraPrincipal.gameObject.SetActive (false);
		menuOpcoes.SetActive (true);
		cameraMercado.depth = 0;
		cameraMercado.enabled = true;
		cameraMercado.gameObject.SetActive (true);


	}

	/// <summary>
	/// Resets the run and hides the player and the scenery behind the menu camera.
	/// </summary>
	public void CallMainMenu() {
		currentState = GameStates.MAINMENU;
		player.gameObject.SetActive (false);
		controladorGameOver.HideGameOver ();		
		ResetGame();
		cameraPrincipal.depth = -1;
		cameraPrincipal.enabled = false;
		cameraPrincipal.gameObject.SetActive (false);
		menuPrincipal.SetActive (true);
		cameraMenu.depth = 0;
		cameraMenu.enabled = true;
		cameraMenu.gameObject.SetActive (true);
		//Cenario
		cenario_01.SetActive (false);
		cenario_02.SetActive (false);
		cenario_03.SetActive (false);
	}

	public void HideMenu() {
		menuPrincipal.SetActive (false);
		cameraMenu.depth = -1;
		cameraMenu.enabled = false;
		cameraMenu.gameObject.SetActive (false);
	}

	/// <summary>
	/// Leaves timeScale unchanged. The game is held only because the PAUSE branch in Update does
	/// nothing.
	/// </summary>
	public void CallPause() {
		currentState = GameStates.PAUSE;
		cameraPrincipal.depth = -1;
		cameraPrincipal.enabled = false;
		cameraPrincipal.gameObject.SetActive (false);
		menuPause.SetActive (true);
		cameraPause.depth = 0;
		cameraPause.enabled = true;
		cameraPause.gameObject.SetActive (true);
	}
	
	public void PararMusicaCorrente() {
		if(ControladorMusica.instance.IsPlay())
			ControladorMusica.instance.PararMusica ();
	}

	/// <summary>
	/// "EXIT" resumes play, "RESTART" goes through the tutorial, and "MENU" opens the main menu.
	/// Any other string restores the main camera but leaves the state at PAUSE.
	/// </summary>
	public void CallExitMenuPause(string str) {
		cameraPrincipal.depth = 0;
		cameraPrincipal.enabled = true;
		cameraPrincipal.gameObject.SetActive (true);
		menuPause.SetActive(false);
		cameraPause.depth = -1;
		cameraPause.enabled = false;
		cameraPause.gameObject.SetActive (false);
		
		if (str == "EXIT") {
			currentState = GameStates.INGAME;
		} else if (str == "RESTART") {
			PararMusicaCorrente();		
			CallGameTutorial();
		} else if (str == "MENU") {
			CallMainMenu();
		}
	}

	public void ResetStartGame() {
		ResetGame ();
		StartGame ();
	}

	/// <summary>
	/// Hides every active Obstaculos object, since FindObjectsOfType returns only active ones. It
	/// also resets the scenery to CENARIO_01 and clears the tunnel flags. The score text shows the
	/// current score, which StartGame zeroes later.
	/// </summary>
	public void ResetGame() {
		naveMesh.renderer.enabled = true;
		player.position = startPositionPlayer;
		(player.GetComponent (typeof(Comportamentos)) as Comportamentos)
			.RestartRotation();
		Obstaculos[] ob = 
			FindObjectsOfType (typeof(Obstaculos)) as Obstaculos[];

		foreach (Obstaculos coisa in ob)
						coisa.gameObject.SetActive (false);
		numberScore.renderer.enabled = false;
		shadowScore.renderer.enabled = false;
		totalScore.renderer.enabled = false;
		shadowTotalScore.renderer.enabled = false;
		carrinhoDeCompras.renderer.enabled = false;
		numberScore.text = "$ " + score.ToString();
		shadowScore.text = "$ " + score.ToString();
		totalScore.text = "$ " + PlayerPrefs.GetInt ("Money").ToString ();
		shadowTotalScore.text = "$ " + PlayerPrefs.GetInt ("Money").ToString ();
		DesabilitaBarraEnergia_CarrinhCompras ();
		AtualizaBarraEnergia ();
		versaoTela.text = versaoTelaModificar;

		//Cenario
		cenario_01.SetActive (true);
		cenario_02.SetActive (false);
		cenario_03.SetActive (false);
		qualCenarioEsta = "CENARIO_01";
		tunelFechouCenario = false;

		primeiraVezTunel_01 = false;
		primeiraVezTunel_02 = false;
		mudaTunel_01 = false;
		mudaTunel_02 = false;



	}

	public float GetPercentualVelocidade() {
		return percentualVelocidade;
	}


	public void SetFechouTunel(bool valor) {
		tunelFechouCenario = valor;
	}

	/// <summary>
	/// The band is chosen from the new total. For example, 240 plus 20 gives 260, which selects 50.
	/// The first time the score falls in 500–999, a tunnel spawns; in 1000–1999 a second tunnel
	/// spawns and the phase 2 music starts. One large addition can skip a band: 480 plus 600 gives
	/// 1080, which spawns only the second tunnel.
	/// </summary>
	public void AddScore(int valor) {
		score += valor;
		if(score < 250)
			percentualVelocidade = 35;
		 
		 else if(score < 500)
			percentualVelocidade = 50;

		 else if(score < 1000) {
					percentualVelocidade = 100;		
						GameObject go = null;
						if(go == null)
							if(!primeiraVezTunel_01){
								Instantiate(tunel,
						            localInicialTunel.position,
						            Quaternion.identity);					
								primeiraVezTunel_01 = true;
							    mudaTunel_01 = true;
								}	
		}else if(score < 2000) {
					percentualVelocidade = 200;
						GameObject go = null;
						if(go == null)
							if(!primeiraVezTunel_02){
								Instantiate(tunel,
						            localInicialTunel.position,
						            Quaternion.identity);	
								primeiraVezTunel_02 = true;
								mudaTunel_02 = true;
								ControladorMusica.instance.PlayMusica (MusicasGame.MUSICA_JOGO_FASE_2);
								
								}
		}else if(score < 3000)   
			 percentualVelocidade = 400;
		 else 
			percentualVelocidade = 600;			


	}

	public int GetScore() {
		return score;
	}	

	/// <summary>
	/// Refills health before checking lives. With the single life from StartGame, one death calls
	/// CallGameOVer.
	/// </summary>
	public void SubVida(){
		vida --;
		sangue = 100;
		if (vida <= 0) {
						CallGameOVer ();
				}
	}

	/// <summary>
	/// For example, at 100, a hit of 30 leaves 70 and plays the hit animation. A further hit of 70
	/// reaches 0, draws the empty bar, and calls SubVida. The bar stays empty because the state
	/// leaves INGAME, so Update stops redrawing it.
	/// </summary>
	public void SubSangue(int valor) {
		sangue -= valor;
		if (sangue <= 0) {
			AtualizaBarraEnergia();
			ControladorSom.instance.PlaySound(SonsGame.DIE_PLAYER);
			SubVida();	
		}else{
			ControladorSom.instance.PlaySound(SonsGame.ATINGIDO_PLAYER);
			(player.GetComponent (typeof(Comportamentos)) as Comportamentos).ChamaAnimacaoPersonagemBaleado();
			baleado = true;
			contadorTempoAnimacaoBaleado = 0;
		}
	}

	public string GetQualCenarioEsta() {
		return qualCenarioEsta;
	}



	/// <summary>
	/// Swaps in cenario_02 after the first tunnel or cenario_03 after the second, then clears
	/// tunelFechouCenario. When no swap is pending, the flag stays set and Update calls this again
	/// on the next frame.
	/// </summary>
	public void ChamadaTunel() {
		if(primeiraVezTunel_01 && mudaTunel_01) {
			cenario_01.SetActive (false);
			cenario_02.SetActive (true);
			cenario_03.SetActive (false);
			tunelFechouCenario = false;
			mudaTunel_01 = false;
			qualCenarioEsta = "CENARIO_02";
		} else if(primeiraVezTunel_02 && mudaTunel_02) {
			cenario_01.SetActive (false);
			cenario_02.SetActive (false);
			cenario_03.SetActive (true);
			tunelFechouCenario = false;
			mudaTunel_02 = false;
			qualCenarioEsta = "CENARIO_03";
		}
	}

	public int GetVida() {
		return vida;
	}

	/// <summary>
	/// Becomes true after a short delay in TUTORIAL and false once GAMEOVER hands off to the
	/// ranking.
	/// </summary>
	public bool CanPlay() {
		return canPlay;
	}

}
