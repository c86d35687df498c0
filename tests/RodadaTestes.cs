/*
 * Plays rounds through Partida's commands and checks what a player sees and hears: the tutorial
 * and start of play, moving the ship, automatic firing, enemies entering, firing, dying and being
 * recycled, damage to the ship, the crash and the ranking after it. Checks that depend on spawning
 * wait with Ate up to a frame limit before asserting.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RodadaTestes
{
	[Fact]
	public void PlayAbreOTutorialEUmToqueComecaARodada()
	{
		var partida = new Partida();
		partida.Rodar("frames 130", "tap BT_Play_Apresentacao");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.Equal("cameraPrincipal", partida.Camera());
		Assert.Contains("tutorial", partida.Vistos());
		Assert.Contains("NaveMesh", partida.Vistos());

		// Leaving the tutorial shows a zero score and shadow, the saved Money, the version text,
		// every energy segment lit and the round's music.
		partida.Rodar("frames 20", "tap 400 360");
		ControladorGame jogo = partida.jogo;
		Assert.Equal(GameStates.INGAME, partida.estado);
		Assert.DoesNotContain("tutorial", partida.Vistos());
		Assert.Equal("$ 0", jogo.numberScore.text);
		Assert.Equal("$ 0", jogo.shadowScore.text);
		Assert.Equal("$ " + PlayerPrefs.GetInt("Money"), jogo.totalScore.text);
		Assert.Equal("v 1.0", jogo.versaoTela.text);
		Assert.All(jogo.sangueParcial, segmento => Assert.True(segmento.activeInHierarchy));
		Assert.Equal("musicaJogo", partida.cena.musica.audio.clip.name);
		Assert.True(partida.cena.musica.audio.isPlaying);
	}

	[Fact]
	public void OQuartoInferiorEsquerdoDesceANaveEODireitoSobeAte2_915()
	{
		var partida = new Partida();
		partida.Jogar();
		partida.Ouvidos();
		// Ten frames holding lower-left bring the ship to -0.5 with the vertical move sound; 100
		// frames holding the right side reach 2.915, compared to three decimals.
		partida.Rodar("hold 100 100 10");
		Assert.Equal(-0.5f, partida.cena.nave.transform.position.y, 3);
		Assert.Contains("somDeslocamentoVerticalPersonagem", partida.Ouvidos());
		partida.Rodar("hold 700 100 100");
		Assert.Equal(2.915f, partida.cena.nave.transform.position.y, 3);
	}

	[Fact]
	public void UmInimigoNaMiraFazANaveDispararAArmaGuardada()
	{
		// With weapon 3 and strength 3 saved, the first shot is ESTRELAO with somDisparoArma_4,
		// moves right and is gone within 62 frames.
		var partida = Partida.ComProgresso(3, 3);
		partida.Jogar();
		partida.Ouvidos();
		Assert.True(partida.Ate(() => Partida.Ativos<Disparo>().Length > 0, 1200));
		Disparo disparo = Partida.Ativos<Disparo>()[0];
		Assert.Equal(TiposDisparo.ESTRELAO, disparo.tipoDisparo);
		Assert.Contains("somDisparoArma_4", partida.Ouvidos());
		float x = disparo.transform.position.x;
		partida.Rodar("frames 5");
		Assert.True(disparo.transform.position.x > x);
		Assert.True(partida.Ate(() => !Partida.Ativos<Disparo>().Contains(disparo), 62));
	}

	[Fact]
	public void InimigosEntramPelaDireitaAtiramMorremPontuandoEVoltamAoGerador()
	{
		var partida = new Partida();
		partida.Jogar();
		partida.Ouvidos();
		var gerador = (ControladorSpawnsInimigos)Object.FindObjectOfType(typeof(ControladorSpawnsInimigos));
		// Picks an enemy whose distance from y 0, via the absolute-value helper below, is over 1;
		// it must enter beyond x 9 within 1.5 of the middle.
		Assert.True(partida.Ate(() => Partida.Ativos<Obstaculos>().Any(o => Mathf(o.transform.position.y) > 1), 1200));
		Obstaculos longe = Partida.Ativos<Obstaculos>().First(o => Mathf(o.transform.position.y) > 1);
		Vector3 entrada = longe.transform.position;
		Assert.True(entrada.x > 9 && entrada.y >= -1.5f && entrada.y <= 1.5f);
		partida.Rodar("frames 30");
		Assert.True(longe.transform.position.x < entrada.x);
		// Snapshot of the spawner's list; once it changes, no old entry may sit inactive while
		// still in the scene.
		var lote = gerador.listaTubes.ToList();
		Assert.True(partida.Ate(() => !gerador.listaTubes.SequenceEqual(lote), 130));
		Assert.DoesNotContain(lote, t => !t.activeSelf && Partida.NaCena(t));

		Assert.True(partida.Ate(() => Partida.Ativos<Obstaculos>().Any(o => o.movimentacaoDiferenciada), 1200));
		Obstaculos balanca = Partida.Ativos<Obstaculos>().First(o => o.movimentacaoDiferenciada);
		float y = balanca.transform.position.y;
		partida.Rodar("frames 10");
		Assert.NotEqual(y, balanca.transform.position.y);

		Assert.True(partida.Ate(() => partida.jogo.GetScore() > 0, 1200));
		Assert.Contains("somMorteInimigos", partida.Ouvidos());
		Assert.Equal("$ " + partida.jogo.GetScore(), partida.jogo.numberScore.text);
		// After the first kill the score equals that enemy's points, so the single floating label
		// must show it and rise.
		TextMesh rotulo = Partida.Ativos<TextMesh>().Single(t => t.name == "ValorInimigo(Clone)");
		Assert.Equal(partida.jogo.GetScore().ToString(), rotulo.text);
		float altura = rotulo.transform.position.y;
		partida.Rodar("frames 10");
		Assert.True(rotulo.transform.position.y > altura);

		// The far enemy goes inactive only past x -13, then is back in the inactive list or
		// destroyed.
		Assert.True(partida.Ate(() => !longe.gameObject.activeSelf, 1200));
		Assert.True(longe.transform.position.x <= -13);
		Assert.True(gerador.listaTubesInativos.Contains(longe.gameObject) || !Partida.NaCena(longe.gameObject));
		Assert.True(partida.Ate(() => Partida.Ativos<DisparoInimigo>().Length > 0, 1200));
	}

	static float Mathf(float valor) => System.Math.Abs(valor);

	[Fact]
	public void UmTiroInimigoTiraSangueEMostraANaveAtingidaPorUmQuartoDeSegundo()
	{
		var partida = new Partida();
		partida.Jogar();
		partida.Ouvidos();
		// After a hit that doesn't end the round, the bar lights (sangue + 9) / 10 segments, e.g.
		// 80 lights 8.
		Assert.True(partida.Ate(() => partida.jogo.sangue < 100, 3000));
		Assert.Equal(GameStates.INGAME, partida.estado);
		Assert.Contains("somAtingidoPersonagem", partida.Ouvidos());
		partida.Rodar("frames 1");
		int acesos = partida.jogo.sangueParcial.Count(s => s.activeSelf);
		Assert.Equal((partida.jogo.sangue + 9) / 10, acesos);
		Assert.True(acesos < 10);
		Animator pose = partida.jogo.naveMesh.GetComponent<Animator>();
		// The hit pose flag is set, then 15 frames later cleared with the normal pose set.
		Assert.True(pose.GetBool("CallPersonagemBaleado"));
		partida.Rodar("frames 15");
		Assert.False(pose.GetBool("CallPersonagemBaleado"));
		Assert.True(pose.GetBool("CallPersonagemNormal"));
	}

	[Fact]
	public void NoChaoANaveExplodeEAcabaARodada()
	{
		var partida = new Partida();
		partida.Jogar();
		partida.Ouvidos();
		Assert.True(partida.Ate(() => Partida.Ativos<Obstaculos>().Length > 0, 600));
		// Up to 200 one-frame holds lower-left drive the ship to the ground; the game-over call
		// sound comes only between 60 and 100 frames later.
		for (int i = 0; i < 200 && partida.estado == GameStates.INGAME; i++)
			partida.Rodar("hold 100 100 1");
		Assert.Equal(GameStates.GAMEOVER, partida.estado);
		Assert.False(partida.jogo.naveMesh.renderer.enabled);
		Assert.Contains("ExplosaoNave(Clone)", partida.Vistos());
		Assert.Contains("fadeObject", partida.Vistos());
		Assert.Contains("somMortePersonagem", partida.Ouvidos());
		Assert.Empty(GameObject.FindGameObjectsWithTag("INIMIGOS_TAG"));
		partida.Rodar("frames 60");
		Assert.DoesNotContain("ExplosaoNave(Clone)", partida.Vistos());
		Assert.DoesNotContain("somChamadaGameOver", partida.Ouvidos());
		partida.Rodar("frames 40");
		Assert.Contains("somChamadaGameOver", partida.Ouvidos());
	}

	[Fact]
	public void DepoisDoGameOverORankingSomaOScoreAoDinheiroEEscondeOHud()
	{
		var partida = new Partida();
		partida.Jogar();
		// Left alone, the round ends within 6000 frames having scored; on this first launch the
		// ranking sets Money and Score to that score and hides the HUD.
		Assert.True(partida.Ate(() => partida.estado == GameStates.GAMEOVER, 6000));
		int score = partida.jogo.GetScore();
		Assert.True(score > 0);
		Assert.True(partida.Ate(() => partida.estado == GameStates.RANKING, 200));
		partida.Rodar("frames 1");
		Assert.Equal(score, PlayerPrefs.GetInt("Money"));
		Assert.Equal(score, PlayerPrefs.GetInt("Score"));
		Assert.Contains("BT_Restart", partida.Vistos());
		Assert.Contains("titulo", partida.Vistos());
		Assert.False(partida.jogo.numberScore.renderer.enabled);
		Assert.False(partida.jogo.totalScore.renderer.enabled);
		Assert.False(partida.jogo.versaoTela.renderer.enabled);
		Assert.False(partida.jogo.barraEnergia.activeSelf);
	}
}
