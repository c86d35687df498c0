/*
 * Builds the whole running game in code: Montar resets the engine, creates every controller,
 * camera, menu, the ship, the scenery, the spawners and the market, and fills their public fields,
 * then returns the handles that Comandos reads. Objects are laid out per view by x, with the
 * cameras at x 0, 30, 60, 90, 120 and 150 and each view's content placed around its camera's x, so
 * Comandos.NaVista finds only that view's objects. The static helpers below stack one another:
 * Objeto places an object, Imagem adds a renderer named after it, Botao adds a clickable box, and
 * Prefab pulls a finished template out of the scene. Templates that scripts clone (shots, enemies,
 * explosions, scenery pieces, the tunnel) pass through Prefab, so they do not run or show until a
 * script instantiates them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene, built in code as the engine would load it: every script of src/ in place, every
/// public field it reads filled. Art and sound are blank placeholders that carry only a name.
/// Each camera sits at its own x, so no two views overlap.
/// </summary>
public class Cena
{
	/// <summary>
	/// Layer numbers given to enemies and to the ship; Montar registers their names with the engine
	/// before any object uses them, and both fit the engine's 32 layer slots.
	/// </summary>
	public const int INIMIGOS_LAYER = 8;
	public const int NAVE_LAYER = 9;

	/// <summary>
	/// Kept so Comandos can read the game state, the music source and the ship position for show.
	/// </summary>
	public ControladorGame jogo;
	public ControladorMusica musica;
	public Comportamentos nave;

	/// <summary>A launch: a new running scene over the prefs saved in the working folder.</summary>
	public static Cena Montar()
	{
		// Reset empties the engine's roots, pending invokes, sounds, input, random seed and cached
		// prefs, so it must run before anything is built; a second Montar starts from a clean
		// launch.
		Engine.Reset();
		Engine.DefineLayer(INIMIGOS_LAYER, "INIMIGOS_LAYER");
		Engine.DefineLayer(NAVE_LAYER, "NAVE_LAYER");
		var cena = new Cena();

		// Controladores, cada um no seu objeto; o do jogo primeiro
		ControladorGame jogo = cena.jogo = new GameObject("ControladorGame").AddComponent<ControladorGame>();
		ControladorPause pausa = new GameObject("ControladorPause").AddComponent<ControladorPause>();
		pausa.imagemPause = Textura("imagemPause");
		pausa.imagemPlay = Textura("imagemPlay");
		pausa.sizeButton = 64;
		GameObject objetoMusica = new GameObject("ControladorMusica");
		// The AudioSource sits on the same object as ControladorMusica; Comandos.Mostrar reports
		// the music through cena.musica.audio, which is this source.
		objetoMusica.AddComponent<AudioSource>();
		ControladorMusica musica = cena.musica = objetoMusica.AddComponent<ControladorMusica>();
		musica.musicaJogo = Som("musicaJogo");
		musica.musicaAbertura = Som("musicaAbertura");
		musica.musicaMercado = Som("musicaMercado");
		musica.musicaConfirmacaoSaida = Som("musicaConfirmacaoSaida");
		musica.musicaJogo_Fase_2 = Som("musicaJogo_Fase_2");
		GameObject objetoSom = new GameObject("ControladorSom");
		objetoSom.AddComponent<AudioSource>();
		ControladorSom som = objetoSom.AddComponent<ControladorSom>();
		som.somMortePersonagem = Som("somMortePersonagem");
		som.somMorteInimigos = Som("somMorteInimigos");
		som.somAtingidoPersonagem = Som("somAtingidoPersonagem");
		som.somAtingidoInimigo = Som("somAtingidoInimigo");
		som.somChamadaMenu = Som("somChamadaMenu");
		som.somChamadaGameOver = Som("somChamadaGameOver");
		som.somDeslocamentoVerticalPersonagem = Som("somDeslocamentoVerticalPersonagem");
		som.somChamadaPausa = Som("somChamadaPausa");
		som.somDisparoArma_1 = Som("somDisparoArma_1");
		som.somDisparoArma_2 = Som("somDisparoArma_2");
		som.somDisparoArma_3 = Som("somDisparoArma_3");
		som.somDisparoArma_4 = Som("somDisparoArma_4");
		som.somMunicaoContraMunicao = Som("somMunicaoContraMunicao");
		som.somCompraMercado = Som("somCompraMercado");
		ControladorGameOverNew gameOver = new GameObject("ControladorGameOverNew").AddComponent<ControladorGameOverNew>();
		new GameObject("GoogleMobileAdsScript").AddComponent<GoogleMobileAdsScript>();

		// Cameras, cada uma com os botoes da sua vista
		jogo.cameraSplashScreen = Camera("cameraSplashScreen", 150, true);
		// Only the splash camera is created enabled, with depth 1; the others start disabled at
		// depth -1, so Comandos.CameraDoTopo picks the splash view at launch.
		jogo.cameraApresentacao = Camera("cameraApresentacao", 30, false);
		jogo.cameraMenu = Camera("cameraMenu", 60, false);
		jogo.cameraPrincipal = Camera("cameraPrincipal", 0, false);
		jogo.cameraMercado = Camera("cameraMercado", 90, false);
		ControladorMercado mercado = jogo.cameraMercado.gameObject.AddComponent<ControladorMercado>();
		jogo.cameraPause = Camera("cameraPause", 120, false);
		jogo.cameraPause.gameObject.AddComponent<ControladorMenuPause>().cam = jogo.cameraPause;
		// Every camera except the splash one gets a BotoesMensagens bound to it, one per view.
		foreach (Camera camera in new[] { jogo.cameraApresentacao, jogo.cameraMenu, jogo.cameraPrincipal, jogo.cameraMercado, jogo.cameraPause })
			camera.gameObject.AddComponent<BotoesMensagens>().cam = camera;

		// Placed at x 150, the same x as cameraSplashScreen, so it is in that camera's view.
		jogo.splashScreen = Imagem("splashScreen", null, 150, 0);
		jogo.tempoSplashScreen = 2;

		jogo.menuApresentacao = Menu("menuApresentacao", 30, jogo.cameraApresentacao);
		// Buttons sit on the menu's x (30) and differ in y, 1.5 above and 0.5 below centre.
		Botao("BT_Play_Apresentacao", jogo.menuApresentacao, 30, 1.5f);
		Botao("BT_New_Game_Apresentacao", jogo.menuApresentacao, 30, -0.5f);

		jogo.menuPrincipal = Menu("menuPrincipal", 60, jogo.cameraMenu);
		Botao("BT_OK", jogo.menuPrincipal, 60, 2);
		Botao("BT_Mercado", jogo.menuPrincipal, 60, 0.5f);
		Botao("BT_Quit", jogo.menuPrincipal, 60, -1);
		jogo.localConfirmacaoSaidaMenu = Confirmacao("localConfirmacaoSaidaMenu", 60);

		// O mundo do jogo, na vista da camera principal
		GameObject objetoNave = Objeto("Nave", null, -6, 0);
		objetoNave.tag = "NAVE_TAG";
		objetoNave.layer = NAVE_LAYER;
		// The ship's box is a trigger, so the engine's PhysicsStep reports its overlaps with the
		// non-trigger enemies and floor; enemy and floor, both non-trigger, never raise an event.
		Caixa(objetoNave, 1, 0.5f, true);
		GameObject naveMesh = Imagem("NaveMesh", objetoNave, -6, 0);
		naveMesh.AddComponent<Animator>();
		Comportamentos nave = cena.nave = objetoNave.AddComponent<Comportamentos>();
		nave.mesh = naveMesh.transform;
		nave.deslocamentoVertical = 0.05f;
		// Linhas de mira: tres a frente, ate onde um disparo chega no seu segundo, e cinco de pe
		nave.lineStart1 = Objeto("lineStart1", objetoNave, -5.2f, 0.25f).transform;
		nave.lineEnd1 = Objeto("lineEnd1", objetoNave, 2.8f, 0.25f).transform;
		nave.lineStart2 = Objeto("lineStart2", objetoNave, -5.2f, 0).transform;
		nave.lineEnd2 = Objeto("lineEnd2", objetoNave, 2.8f, 0).transform;
		nave.lineStart3 = Objeto("lineStart3", objetoNave, -5.2f, -0.25f).transform;
		nave.lineEnd3 = Objeto("lineEnd3", objetoNave, 2.8f, -0.25f).transform;
		nave.lineStartVertical = new Transform[5];
		nave.lineEndVertical = new Transform[5];
		for (int i = 0; i < 5; i++) {
			// Five vertical lines at x -4, -2.5, -1, 0.5 and 2, each running from y 1.5 down to
			// -1.5.
			nave.lineStartVertical[i] = Objeto("lineStartVertical_" + (i + 1), objetoNave, -4 + i * 1.5f, 1.5f).transform;
			nave.lineEndVertical[i] = Objeto("lineEndVertical_" + (i + 1), objetoNave, -4 + i * 1.5f, -1.5f).transform;
		}
		// Four shot templates, one per TiposDisparo value, in the order Estrelinha, Missil,
		// Torpedo, Estrelao.
		nave.missil = new[] {
			Disparo("Estrelinha", TiposDisparo.ESTRELINHA),
			Disparo("Missil", TiposDisparo.MISSIL),
			Disparo("Torpedo", TiposDisparo.TORPEDO),
			Disparo("Estrelao", TiposDisparo.ESTRELAO),
		};
		nave.explosaoNavePrefab = Prefab(Imagem("ExplosaoNave", null, 0, 0));
		jogo.player = objetoNave.transform;
		jogo.naveMesh = naveMesh.transform;

		// A solid box 20 wide and 0.8 tall centred at y -4.6, so it spans x -10 to 10 and y -5.0
		// to -4.2 along the bottom of the main view.
		GameObject chao = Imagem("Chao", null, 0, -4.6f);
		chao.tag = "CHAO_TAG";
		Caixa(chao, 20, 0.8f, false);

		// Scenery sits at z 5, behind the game objects at z 0 as seen from the cameras at z -10.
		jogo.cenario_01 = Imagem("cenario_01", null, 0, 0, 5);
		jogo.cenario_01.renderer.materials = new[] { Material("cenario_01_fundo"), Material("cenario_01_frente") };
		jogo.cenario_01.AddComponent<MovimentoCenario>().speed = 1;
		jogo.cenario_02 = Imagem("cenario_02", null, 0, 0, 5);
		// The second scenery cycles through three materials instead of holding a fundo and frente
		// pair.
		MovimentoCenarioAlternando alternando = jogo.cenario_02.AddComponent<MovimentoCenarioAlternando>();
		alternando.speed = 1;
		alternando.materialCenario = new[] { Material("cenario_02_a"), Material("cenario_02_b"), Material("cenario_02_c") };
		jogo.cenario_03 = Imagem("cenario_03", null, 0, 0, 5);
		jogo.cenario_03.renderer.materials = new[] { Material("cenario_03_fundo"), Material("cenario_03_frente") };
		jogo.cenario_03.AddComponent<MovimentoCenario>().speed = 1;

		// HUD
		jogo.numberScore = Texto("numberScore", -1, 4.3f);
		// Each shadow text is offset 0.05 right and 0.05 down from its score text.
		jogo.shadowScore = Texto("shadowScore", -0.95f, 4.25f);
		jogo.totalScore = Texto("totalScore", 4, 4.3f);
		jogo.shadowTotalScore = Texto("shadowTotalScore", 4.05f, 4.25f);
		jogo.versaoTela = Texto("versaoTela", 6.5f, -4.7f);
		jogo.versaoTelaModificar = "v 1.0";
		// The full cart sits at z -1.1 over the empty cart at -1, and its button at -1.2 over
		// both; a smaller z is nearer the cameras.
		jogo.carrinhoDeCompras = Imagem("carrinhoDeCompras", null, 7.6f, 4.3f, -1);
		jogo.carrinhoCompleto = Imagem("carrinhoCompleto", null, 7.6f, 4.3f, -1.1f);
		Botao("BT_ScoreTotal", jogo.carrinhoCompleto, 7.6f, 4.3f, -1.2f);
		jogo.barraEnergia = Objeto("barraEnergia", null, -3, 4.3f, -1);
		jogo.sangueParcial = new GameObject[10];
		for (int i = 0; i < 10; i++)
			jogo.sangueParcial[i] = Imagem("sangueParcial_" + (i + 1), jogo.barraEnergia, -4.5f + i * 0.3f, 4.3f, -1);

		jogo.tutorial = Imagem("tutorial", null, 0, 1, -2);
		Imagem("dicaTutorial", jogo.tutorial, 0, -2, -2).AddComponent<Piscar>().rateBlink = 0.5f;

		// Fim de jogo
		gameOver.content = Objeto("content", null, 0, 0, -3);
		Botao("BT_Restart", gameOver.content, -4, 1, -3);
		Botao("BT_MENU", gameOver.content, 0, 1, -3);
		Botao("BT_Mercado", gameOver.content, 4, 1, -3);
		Botao("BT_GameOverContinue", gameOver.content, -2, -0.8f, -3);
		Botao("BT_GameOverNo", gameOver.content, 2, -0.8f, -3);
		jogo.screenDefault = Objeto("screenDefault", gameOver.content, 0, -2.6f, -3);
		// The continue and quit buttons are children of screenDefault, itself under content, so
		// they show only while both are active.
		jogo.botaoGameOverContinuar = Botao("BT_Continua_Game_Over", jogo.screenDefault, -2, -2.6f, -3);
		jogo.botaoGameOverSair = Botao("BT_Quit_GameOver", jogo.screenDefault, 2, -2.6f, -3);
		gameOver.titulo = Imagem("titulo", null, 0, 3, -3);
		gameOver.fadeObject = Imagem("fadeObject", null, 0, 0, -2.5f);
		gameOver.fadeObject.AddComponent<Animator>();
		gameOver.fadeEmaciado = Imagem("fadeEmaciado", null, 0, 0, -2.6f);
		// These overlays start inactive at z -3.5 to -4, in front of the game-over content.
		jogo.screenContinuar = Inativo(Imagem("screenContinuar", null, 0, 0, -4));
		jogo.screenExit = Inativo(Imagem("screenExit", null, 0, 0, -4));
		jogo.GameOverQuadrado = Inativo(Imagem("GameOverQuadrado", null, 0, 0, -3.5f));
		jogo.tempoRestarte = 3;
		jogo.tempoGameOverContinue = 2;
		jogo.tempoGameOverExit = 2;
		jogo.localConfirmacaoSaidaPrincipal = Confirmacao("localConfirmacaoSaidaPrincipal", 0);

		jogo.localInicialTunel = Objeto("localInicialTunel", null, 10, 0, -0.5f).transform;
		// The tunnel is a template; the controller clones it at localInicialTunel, x 10, the right
		// edge of the main view.
		jogo.tunel = Prefab(Imagem("Tunel", null, 0, 0, -0.5f));
		MovimentoTunel tunel = jogo.tunel.AddComponent<MovimentoTunel>();
		tunel.speed = -4;
		tunel.tempoTunel = 6;

		// Geradores na borda direita
		ControladorSpawnsInimigos inimigos = Objeto("ControladorSpawnsInimigos", null, 10, 0).AddComponent<ControladorSpawnsInimigos>();
		inimigos.minHeight = -1.5f;
		inimigos.maxHeight = 1.5f;
		inimigos.rateSpawnMin1 = 1.2f;
		inimigos.rateSpawnMax1 = 2;
		inimigos.rateSpawnMin2 = 1;
		inimigos.rateSpawnMax2 = 1.8f;
		inimigos.rateSpawnMin3 = 0.9f;
		inimigos.rateSpawnMax3 = 1.5f;
		inimigos.rateSpawnMin4 = 0.8f;
		inimigos.rateSpawnMax4 = 1.3f;
		inimigos.maxSpawnTubes = 3;
		inimigos.listaTubes = new List<GameObject>();
		inimigos.listaTubesInativos = new List<GameObject>();
		GameObject[] tipos = new GameObject[5];
		for (int i = 0; i < 5; i++)
			tipos[i] = Inimigo(i);
		// Each phase uses two neighbouring enemy types, so phases overlap: phase 1 gets types 0
		// and 1, phase 2 types 1 and 2, up to phase 4 with types 3 and 4.
		inimigos.inimigosPrefabs_fase_1 = new[] { tipos[0], tipos[1] };
		inimigos.inimigosPrefabs_fase_2 = new[] { tipos[1], tipos[2] };
		inimigos.inimigosPrefabs_fase_3 = new[] { tipos[2], tipos[3] };
		inimigos.inimigosPrefabs_fase_4 = new[] { tipos[3], tipos[4] };
		inimigos.arrIntervaloChamaOutro = new[] { 250, 500, 1000 };

		// At z 2, between the game objects and the scenery at z 5.
		ControladorSpawnObjetos2 objetos = Objeto("ControladorSpawnObjetos2", null, 11, 0, 2).AddComponent<ControladorSpawnObjetos2>();
		objetos.rateSpawnMin1 = 2;
		objetos.rateSpawnMax1 = 4;
		objetos.rateSpawnMin2 = 1.5f;
		objetos.rateSpawnMax2 = 3;
		objetos.rateSpawnMin3 = 1.2f;
		objetos.rateSpawnMax3 = 2.5f;
		objetos.heightArvore = -3;
		objetos.heightPneuDuplo = -3.4f;
		objetos.maxSpawnTubes = 2;
		objetos.listaTubes = new List<GameObject>();
		objetos.listaTubesInativos = new List<GameObject>();
		// Each Decoracao takes its height, speed and lifetime; these ground pieces all move at -3
		// for 6 with heights between -3.8 and -3.
		objetos.inimigosPrefabs_fase_1 = new[] { Decoracao("Arvore 2", -3.2f, -3, 6), Decoracao("Garrafa", -3.8f, -3, 6) };
		objetos.inimigosPrefabs_fase_2 = new[] { Decoracao("Cranio", -3.8f, -3, 6), Decoracao("Fase-02-1-Pneu_0", -3.6f, -3, 6) };
		objetos.inimigosPrefabs_fase_3 = new[] { Decoracao("Fase-02-2-Pneus_Comp_1", -3.4f, -3, 6), Decoracao("Fase-02-Arvore_Comp_0", -3, -3, 6) };
		objetos.arrIntervaloChamaOutro = new[] { 500, 1000 };

		ControladorSpawns nuvens = Objeto("ControladorSpawns", null, 11, 0, 3).AddComponent<ControladorSpawns>();
		nuvens.minHeight = 1;
		nuvens.maxHeight = 3.5f;
		nuvens.rateSpawn = 2;
		nuvens.maxSpawnTubes = 2;
		nuvens.listaTubes = new List<GameObject>();
		// The cloud template starts at height 2, with speed -5 and lifetime 3.8; the spawner's own
		// min/max height is 1 to 3.5.
		nuvens.tubosPrefab = Decoracao("Nuvem", 2, -5, 3.8f);

		// Mercado
		jogo.menuOpcoes = Inativo(Objeto("menuOpcoes", null, 90, 0));
		// The three tab buttons sit at x 84, 87 and 90 along the top at y 3.5.
		mercado.botaoAbaArma = Botao("BT_Armas", jogo.menuOpcoes, 84, 3.5f, -1);
		mercado.botaoAbaForca = Botao("BT_Forca", jogo.menuOpcoes, 87, 3.5f, -1);
		mercado.botaoAbaBonus = Botao("BT_Bonus", jogo.menuOpcoes, 90, 3.5f, -1);
		mercado.imagemAbaArmasSelecionada = Textura("abaArmasSelecionada");
		mercado.imagemAbaForcaSelecionada = Textura("abaForcaSelecionada");
		mercado.imagemAbaBonusSelecionada = Textura("abaBonusSelecionada");
		mercado.imagemAbaArmasNaoSelecionada = Textura("abaArmasNaoSelecionada");
		mercado.imagemAbaForcaNaoSelecionada = Textura("abaForcaNaoSelecionada");
		mercado.imagemAbaBonusNaoSelecionada = Textura("abaBonusNaoSelecionada");
		mercado.abaArmas = Objeto("abaArmas", jogo.menuOpcoes, 90, 0);
		mercado.abaForca = Objeto("abaForca", jogo.menuOpcoes, 90, 0);
		mercado.abaBonus = Objeto("abaBonus", jogo.menuOpcoes, 90, 0);
		Imagem("bonus", mercado.abaBonus, 90, 0.5f);
		// Four prices per tab, one per item; item 1 costs 0.
		mercado.valorArmas = new[] { 0, 20, 60, 120 };
		mercado.valorForca = new[] { 0, 15, 45, 90 };
		// Itens makes buttons Arma_1 to Arma_4 (and Forca_1 to Forca_4) across the tab.
		Itens("Arma", mercado.abaArmas);
		Itens("Forca", mercado.abaForca);
		// Each array holds four textures named item_n_state, such as Arma_1_habilitada up to
		// Arma_4_habilitada.
		mercado.texturasArmasHabilitadas = Texturas("Arma", "habilitada");
		mercado.texturasArmasDesabilitadas = Texturas("Arma", "desabilitada");
		mercado.texturasArmasJaCompradas = Texturas("Arma", "comprada");
		mercado.texturasArmaSendoUtilizada = Texturas("Arma", "em_uso");
		mercado.texturasForcaHabilitadas = Texturas("Forca", "habilitada");
		mercado.texturasForcaDesabilitadas = Texturas("Forca", "desabilitada");
		mercado.texturasForcaJaCompradas = Texturas("Forca", "comprada");
		mercado.texturasForcaSendoUtilizada = Texturas("Forca", "em_uso");
		// One unlock flag per item, all false after construction.
		mercado.armasLiberadas = new bool[4];
		mercado.forcaLiberadas = new bool[4];
		mercado.botaoComprarArma = Botao("Buy_Armas", mercado.abaArmas, 90, -2, -1);
		mercado.botaoComprarForca = Botao("Buy_Forca", mercado.abaForca, 90, -2, -1);
		mercado.dinheiroAtual = Texto("dinheiroAtual", 96, 3.5f);
		// Texto always creates a root object, so the money text is moved under menuOpcoes
		// afterwards; that way it is hidden while the market is inactive.
		mercado.dinheiroAtual.transform.parent = jogo.menuOpcoes.transform;
		Botao("BT_Jogar", jogo.menuOpcoes, 96, -4, -1);
		Botao("BT_Quit", jogo.menuOpcoes, 84, -4, -1);
		GameObject fundo = Imagem("fundoMercado", jogo.menuOpcoes, 90, 0, 1);
		fundo.tag = "FUNDOMERCADO_TAG";
		// The background has its own tag and a 17 by 10 box behind the market buttons at z 1.
		fundo.AddComponent<BoxCollider>().size = new Vector3(17, 10, 0.2f);
		jogo.localConfirmacaoSaidaMercado = Confirmacao("localConfirmacaoSaidaMercado", 90);

		// Pausa
		jogo.menuPause = Menu("menuPause", 120, jogo.cameraPause);
		// Names such as BT_Restart, BT_Quit and BT_Mercado also exist in other views; tap NAME
		// tells them apart because it searches only the top camera's view.
		Botao("BT_Exit", jogo.menuPause, 116, 2);
		Botao("BT_Restart", jogo.menuPause, 120, 2);
		Botao("BT_Menu", jogo.menuPause, 124, 2);
		Botao("BT_Door", jogo.menuPause, 124, -1);
		jogo.localConfirmacaoSaidaPause = Confirmacao("localConfirmacaoSaidaPause", 120);

		return cena;
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are always world coordinates, not
	/// offsets from the parent.
	/// </summary>
	static GameObject Objeto(string nome, GameObject pai, float x, float y, float z = 0)
	{
		var objeto = new GameObject(nome);
		if (pai != null)
			objeto.transform.parent = pai.transform;
		objeto.transform.position = new Vector3(x, y, z);
		return objeto;
	}

	static GameObject Inativo(GameObject objeto)
	{
		objeto.SetActive(false);
		return objeto;
	}

	/// <summary>
	/// Takes the object and its children out of the running scene while keeping it as a template,
	/// and returns it so calls can be nested.
	/// </summary>
	static GameObject Prefab(GameObject objeto)
	{
		Engine.Prefab(objeto);
		return objeto;
	}

	static Texture2D Textura(string nome) => new Texture2D { name = nome };

	/// <summary>
	/// Builds four textures named item_1_estado to item_4_estado.
	/// </summary>
	static Texture2D[] Texturas(string item, string estado)
	{
		var texturas = new Texture2D[4];
		for (int i = 0; i < 4; i++)
			texturas[i] = Textura(item + "_" + (i + 1) + "_" + estado);
		return texturas;
	}

	/// <summary>
	/// Builds a Diffuse material whose main texture carries the given name, which show prints for
	/// each active scenery.
	/// </summary>
	static Material Material(string textura) => new Material(Shader.Find("Diffuse")) { mainTexture = Textura(textura) };

	static AudioClip Som(string nome) => new AudioClip { name = nome };

	/// <summary>
	/// Adds a Renderer whose texture carries the object's own name; Comandos.Imagem reads that name
	/// back for show.
	/// </summary>
	static GameObject Imagem(string nome, GameObject pai, float x, float y, float z = 0)
	{
		GameObject objeto = Objeto(nome, pai, x, y, z);
		objeto.AddComponent<Renderer>().material.mainTexture = Textura(nome);
		return objeto;
	}

	/// <summary>
	/// Adds a 2.4 by 1.2 3D box that input can hit; z defaults to -1, in front of the images at z
	/// 0.
	/// </summary>
	static GameObject Botao(string nome, GameObject pai, float x, float y, float z = -1)
	{
		GameObject botao = Imagem(nome, pai, x, y, z);
		botao.AddComponent<BoxCollider>().size = new Vector3(2.4f, 1.2f, 0.2f);
		return botao;
	}

	/// <summary>
	/// Four sale buttons 4 apart from x 84 (84, 88, 92, 96) at y 1, each tagged ITENS_VENDA.
	/// </summary>
	static void Itens(string item, GameObject aba)
	{
		for (int i = 0; i < 4; i++)
			Botao(item + "_" + (i + 1), aba, 84 + i * 4, 1).tag = "ITENS_VENDA";
	}

	/// <summary>
	/// The Renderer is added with the TextMesh because Comandos.Mostrar reads each TextMesh's
	/// renderer.enabled.
	/// </summary>
	static TextMesh Texto(string nome, float x, float y)
	{
		GameObject objeto = Objeto(nome, null, x, y, -1);
		objeto.AddComponent<Renderer>();
		return objeto.AddComponent<TextMesh>();
	}

	/// <summary>
	/// Every camera sits at z -10 and y 0; ativa sets depth, enabled and active state together, so
	/// an inactive camera also has the lower depth.
	/// </summary>
	static Camera Camera(string nome, float x, bool ativa)
	{
		Camera camera = Objeto(nome, null, x, 0, -10).AddComponent<Camera>();
		camera.depth = ativa ? 1 : -1;
		camera.enabled = ativa;
		camera.gameObject.SetActive(ativa);
		return camera;
	}

	/// <summary>
	/// Adds a 2D box; the engine raises OnTriggerEnter2D only for pairs where at least one box is a
	/// trigger.
	/// </summary>
	static void Caixa(GameObject objeto, float largura, float altura, bool gatilho)
	{
		BoxCollider2D caixa = objeto.AddComponent<BoxCollider2D>();
		caixa.size = new Vector2(largura, altura);
		caixa.isTrigger = gatilho;
	}

	// Um menu inativo com os icones de som e musica, que seguem as prefs
	static GameObject Menu(string nome, float x, Camera camera)
	{
		GameObject menu = Inativo(Objeto(nome, null, x, 0));
		TocarImagem icones = menu.AddComponent<TocarImagem>();
		icones.cam = camera;
		icones.imagemON = new Sprite { name = "iconeLigado" };
		icones.imagemOFF = new Sprite { name = "iconeDesligado" };
		// The sound and music icons sit 4 left and 4 right of the menu's x at y -3, each with a
		// 1.2 square box.
		icones.botaoRecebeImagemSom = Icone("BT_Som", menu, x - 4);
		icones.botaoRecebeImagemMusica = Icone("BT_Musica", menu, x + 4);
		return menu;
	}

	static SpriteRenderer Icone(string nome, GameObject menu, float x)
	{
		GameObject botao = Objeto(nome, menu, x, -3, -1);
		botao.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1.2f, 0.2f);
		// A SpriteRenderer, so show prints the sprite name the icon currently holds.
		return botao.AddComponent<SpriteRenderer>();
	}

	static GameObject Confirmacao(string nome, float x)
	{
		// A confirmation panel at z -5, in front of every other layer of its view, with yes and no
		// buttons 2 either side of x.
		GameObject painel = Inativo(Imagem(nome, null, x, 0, -5));
		Botao("BT_Sim", painel, x - 2, -1, -5.1f);
		Botao("BT_Nao", painel, x + 2, -1, -5.1f);
		return painel;
	}

	/// <summary>
	/// A shot template: tagged, with a 0.5 square trigger box and speed 8.
	/// </summary>
	static GameObject Disparo(string nome, TiposDisparo tipo)
	{
		GameObject disparo = Imagem(nome, null, 0, 0);
		disparo.tag = "MUNICAO_TAG";
		Caixa(disparo, 0.5f, 0.5f, true);
		Disparo comportamento = disparo.AddComponent<Disparo>();
		comportamento.tipoDisparo = tipo;
		comportamento.velocidadeDisparo = 8;
		return Prefab(disparo);
	}

	// Tipos 2 e 4 sobem e descem; as tres linhas apontam para a esquerda
	static GameObject Inimigo(int tipo)
	{
		// Names run Inimigo_1 to Inimigo_5 for tipo 0 to 4.
		string nome = "Inimigo_" + (tipo + 1);
		GameObject inimigo = Imagem(nome, null, 0, 0);
		inimigo.tag = "INIMIGOS_TAG";
		inimigo.layer = INIMIGOS_LAYER;
		inimigo.AddComponent<Animator>();
		Caixa(inimigo, 0.8f, 0.8f, false);
		Obstaculos obstaculo = inimigo.AddComponent<Obstaculos>();
		// The same index picks the enemy type here and the enemy shot type below.
		obstaculo.tipoInimigo = (TiposInimigos)tipo;
		obstaculo.speed = -2;
		// Odd indices get the different movement: tipo 1 is Inimigo_2 and tipo 3 is Inimigo_4.
		obstaculo.movimentacaoDiferenciada = tipo % 2 == 1;
		obstaculo.estaSubindo = true;
		obstaculo.lineStart_1 = Objeto("lineStart_1", inimigo, -0.6f, 0.25f).transform;
		// Lines start 0.6 left of the enemy centre and reach 6 units further left.
		obstaculo.lineEnd_1 = Objeto("lineEnd_1", inimigo, -6.6f, 0.25f).transform;
		obstaculo.lineStart_2 = Objeto("lineStart_2", inimigo, -0.6f, 0).transform;
		obstaculo.lineEnd_2 = Objeto("lineEnd_2", inimigo, -6.6f, 0).transform;
		obstaculo.lineStart_3 = Objeto("lineStart_3", inimigo, -0.6f, -0.25f).transform;
		obstaculo.lineEnd_3 = Objeto("lineEnd_3", inimigo, -6.6f, -0.25f).transform;

		// Each enemy type gets its own shot template with a 0.3 by 0.2 trigger box.
		GameObject tiro = Imagem("TiroInimigo_" + (tipo + 1), null, 0, 0);
		tiro.tag = "MUNICAOINIMIGO_TAG";
		Caixa(tiro, 0.3f, 0.2f, true);
		tiro.AddComponent<DisparoInimigo>().tipoDisparoInimigo = (TipoDisparoInimigo)tipo;
		obstaculo.missil = Prefab(tiro);
		obstaculo.esplosaoInimigoPrefab = Prefab(Imagem("ExplosaoInimigo", null, 0, 0));
		GameObject valor = Objeto("ValorInimigo", null, 0, 0, -1);
		valor.AddComponent<Renderer>();
		valor.AddComponent<TextMesh>();
		valor.AddComponent<TempoVidaValorInimigo>();
		// A floating text template for the enemy's value, with a Renderer so show can read it.
		obstaculo.valorTextMeshPrefab = Prefab(valor);
		return Prefab(inimigo);
	}

	static GameObject Decoracao(string nome, float altura, float velocidade, float tempo)
	{
		// Every scenery piece starts at x 11, just past the right edge of the main view, at z 2.
		GameObject objeto = Imagem(nome, null, 11, altura, 2);
		MovimentoObjetos movimento = objeto.AddComponent<MovimentoObjetos>();
		movimento.speed = velocidade;
		movimento.tempoObjeto = tempo;
		return Prefab(objeto);
	}
}
