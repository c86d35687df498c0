/*
 * Plays whole matches through Partida and checks the scenery and the spawners: tunnels at score
 * bands, scenery swaps, texture scrolling, the tutorial hint's blinking and the spawners' phase
 * lists. Each test moves the game on with text commands for frames, taps and holds, or with Ate as
 * a bounded wait for a condition. It then reads positions, active flags and clone names. Copies
 * are recognised by the "(Clone)" suffix that Instantiate adds to the original's name.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CenarioTestes
{
	/// <summary>
	/// Spawned tunnels are named after their source plus "(Clone)", so this keeps only copies of
	/// the object named Tunel.
	/// </summary>
	static bool Tunel(MovimentoTunel t) => t.name == "Tunel(Clone)";

	[Fact]
	public void Aos500UmTunelLevaAoCenario02EAos1000OutroTrazAMusicaDaFase2EOCenario03()
	{
		var partida = Partida.ComProgresso(3, 3);
		partida.Jogar();
		ControladorGame jogo = partida.jogo;
		Assert.True(partida.Ate(() => jogo.GetScore() >= 500, 6000));
		// Single throws if two tunnels match, so this also checks that reaching 500 spawns exactly
		// one.
		MovimentoTunel tunel = Partida.Ativos<MovimentoTunel>().Single(Tunel);
		Assert.Equal(10, tunel.transform.position.x, 0);
		partida.Rodar("frames 30");
		Assert.True(tunel.transform.position.x < 9);
		Assert.True(jogo.cenario_01.activeSelf);
		// Scenery 01 stays on while the tunnel passes, and 02 must replace it within 400 frames,
		// about 6.7 s at 60 frames per second.
		Assert.True(partida.Ate(() => jogo.cenario_02.activeSelf, 400));
		Assert.False(jogo.cenario_01.activeSelf);
		partida.Rodar("frames 1");
		Assert.Contains(jogo.cenario_02.renderer.material.mainTexture.name, new[] { "cenario_02_a", "cenario_02_b", "cenario_02_c" });
		partida.Rodar("frames 300");
		Assert.Empty(Partida.Ativos<MovimentoTunel>());

		Assert.True(partida.Ate(() => jogo.GetScore() >= 1000, 6000));
		Assert.Single(Partida.Ativos<MovimentoTunel>());
		Assert.Equal("musicaJogo_Fase_2", partida.cena.musica.audio.clip.name);
		Assert.True(partida.cena.musica.audio.isPlaying);
		Assert.True(partida.Ate(() => jogo.cenario_03.activeSelf, 400));
		Assert.False(jogo.cenario_02.activeSelf);
		Assert.True(partida.Ate(() => jogo.GetScore() >= 2500, 9000));
		Assert.True(partida.Ate(() => Partida.Ativos<MovimentoObjetos>().Any(o => o.name == "Nuvem(Clone)"), 300));

		// Holding at 100,100 repeats until the state leaves INGAME or 200 holds pass. The wait for
		// RANKING is not asserted, so the restart check runs whatever it returns.
		for (int i = 0; i < 200 && partida.estado == GameStates.INGAME; i++)
			partida.Rodar("hold 100 100 1");
		partida.Ate(() => partida.estado == GameStates.RANKING, 300);
		partida.Rodar("tap BT_Restart");
		Assert.True(jogo.cenario_01.activeSelf);
		Assert.False(jogo.cenario_03.activeSelf);
	}

	[Fact]
	public void OCenarioCorreNoTutorialENoJogoEParaNaPausa()
	{
		var partida = new Partida();
		partida.Rodar("frames 130", "tap BT_Play_Apresentacao");
		Material material = partida.jogo.cenario_01.renderer.material;
		// The x offset of _MainTex is the scroll of scenery 01: growth over 20 frames means it
		// moves, and an equal value means it has stopped.
		float Deslocamento() => material.GetTextureOffset("_MainTex").x;
		float antes = Deslocamento();
		partida.Rodar("frames 20");
		Assert.True(Deslocamento() > antes);
		partida.Rodar("tap 400 360");
		antes = Deslocamento();
		partida.Rodar("frames 20");
		Assert.True(Deslocamento() > antes);
		partida.Rodar("tap 10 470");
		Assert.Equal(GameStates.PAUSE, partida.estado);
		antes = Deslocamento();
		partida.Rodar("frames 20");
		Assert.Equal(antes, Deslocamento());
	}

	[Fact]
	public void ADecoracaoEntraPelaDireitaVaiParaAEsquerdaESomeForaDoJogo()
	{
		var partida = new Partida();
		partida.Jogar();
		var gerador = (ControladorSpawnObjetos2)Object.FindObjectOfType(typeof(ControladorSpawnObjetos2));
		string[] fase1 = gerador.inimigosPrefabs_fase_1.Select(p => p.name + "(Clone)").ToArray();
		Assert.True(partida.Ate(() => Partida.Ativos<MovimentoObjetos>().Any(o => fase1.Contains(o.name)), 600));
		MovimentoObjetos objeto = Partida.Ativos<MovimentoObjetos>().First(o => fase1.Contains(o.name));
		// 30 frames are half a second at the stub's 1/60 s per frame, enough for a decoration that
		// starts right of x = 10 to pass left of it.
		Assert.True(objeto.transform.position.x > 10);
		Assert.Equal(gerador.heightPneuDuplo, objeto.transform.position.y);
		partida.Rodar("frames 30");
		Assert.True(objeto.transform.position.x < 10);
		Assert.True(partida.Ate(() => !objeto.gameObject.activeSelf, 361));
		Assert.True(gerador.listaTubesInativos.Contains(objeto.gameObject) || !Partida.NaCena(objeto.gameObject));
		List<GameObject> lote = gerador.listaTubes.ToList();
		// Once the spawner replaces its batch, no object of the old batch may stay inactive in the
		// scene.
		Assert.True(partida.Ate(() => !gerador.listaTubes.SequenceEqual(lote), 300));
		Assert.DoesNotContain(lote, t => !t.activeSelf && Partida.NaCena(t));

		Assert.True(partida.Ate(() => Partida.Ativos<MovimentoObjetos>().Any(o => o.name == "Nuvem(Clone)"), 600));
		Transform nuvem = Partida.Ativos<MovimentoObjetos>().Single(o => o.name == "Nuvem(Clone)").transform;
		Assert.InRange(nuvem.position.y, 1, 3.5f);
		// Every frame is checked on its own, so even a second cloud that shows for a single frame
		// fails the test.
		for (int i = 0; i < 300; i++) {
			partida.Rodar("frames 1");
			Assert.True(Partida.Ativos<MovimentoObjetos>().Count(o => o.name == "Nuvem(Clone)") <= 1);
		}

		// Pausing keeps the decorations, and going to the menu must remove them all.
		partida.Rodar("tap 10 470");
		Assert.NotEmpty(Partida.Ativos<MovimentoObjetos>());
		partida.Rodar("tap BT_Menu");
		Assert.Empty(Partida.Ativos<MovimentoObjetos>());
	}

	[Fact]
	public void ADicaDoTutorialPiscaACadaMeioSegundo()
	{
		var partida = new Partida();
		partida.Rodar("frames 130", "tap BT_Play_Apresentacao");
		Renderer dica = GameObject.Find("dicaTutorial").renderer;
		bool antes = dica.enabled;
		// 31 frames at 1/60 s are about 0.52 s, just past one half-second blink, so the renderer
		// flips once; another 31 frames, about 1.03 s in all, flip it back.
		partida.Rodar("frames 31");
		Assert.NotEqual(antes, dica.enabled);
		partida.Rodar("frames 31");
		Assert.Equal(antes, dica.enabled);
	}

	[Fact]
	public void OScoreSobeAVelocidadePorFaixasECadaFaixaTemUmSoTunel()
	{
		var partida = new Partida();
		partida.Jogar();
		ControladorGame jogo = partida.jogo;
		// Each row holds points added, expected speed percentage and expected tunnel count.
		// Counting from 0, the totals run 100, 300, 500, 510, 1010, 1020, 2020 and 3020, so a
		// tunnel appears only on crossing 500 and 1000. No frames run between rows, so earlier
		// tunnels are still counted.
		int[,] casos = { { 100, 35, 0 }, { 200, 50, 0 }, { 200, 100, 1 }, { 10, 100, 1 }, { 500, 200, 2 }, { 10, 200, 2 }, { 1000, 400, 2 }, { 1000, 600, 2 } };
		for (int i = 0; i < casos.GetLength(0); i++) {
			jogo.AddScore(casos[i, 0]);
			Assert.Equal(casos[i, 1], jogo.GetPercentualVelocidade());
			Assert.Equal(casos[i, 2], Partida.Ativos<MovimentoTunel>().Length);
		}
	}

	[Fact]
	public void OsGeradoresEscolhemAFasePeloScore()
	{
		var partida = new Partida();
		partida.Jogar();
		var inimigos = (ControladorSpawnsInimigos)Object.FindObjectOfType(typeof(ControladorSpawnsInimigos));
		var objetos = (ControladorSpawnObjetos2)Object.FindObjectOfType(typeof(ControladorSpawnObjetos2));
		var fasesInimigos = new[] { inimigos.inimigosPrefabs_fase_1, inimigos.inimigosPrefabs_fase_2, inimigos.inimigosPrefabs_fase_3, inimigos.inimigosPrefabs_fase_4 };
		// The object spawner uses its first list for the first two steps, one phase behind the
		// enemy spawner.
		var fasesObjetos = new[] { objetos.inimigosPrefabs_fase_1, objetos.inimigosPrefabs_fase_1, objetos.inimigosPrefabs_fase_2, objetos.inimigosPrefabs_fase_3 };
		// Counting from 0, the totals are 250, 500, 1000 and 1001, so 1000 still picks the third
		// enemy phase and one more point picks the fourth.
		int[] pontos = { 250, 250, 500, 1 };
		for (int fase = 0; fase < 4; fase++) {
			partida.jogo.AddScore(pontos[fase]);
			inimigos.VerificaQualListaPrefabsChamar();
			objetos.VerificaQualListaPrefabsChamar();
			Assert.All(inimigos.listaTubes, t => Assert.Contains(t.name, fasesInimigos[fase].Select(p => p.name + "(Clone)")));
			Assert.All(objetos.listaTubes, t => Assert.Contains(t.name, fasesObjetos[fase].Select(p => p.name + "(Clone)")));
		}
	}
}
