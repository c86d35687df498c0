/*
 * Checks the round's numeric rules by calling the game's methods directly: shot damage by type and
 * strength, per-enemy contact, shot, blood and point values, the energy bar's lit segments, and
 * how blood loss spends lives.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RegrasDaRodadaTestes
{
	[Fact]
	public void ODanoDoDisparoVemDoTipoEDaForca()
	{
		new Partida().Rodar("frames 1");
		Disparo disparo = new GameObject("disparo").AddComponent<Disparo>();
		// Rows are the four shot types, columns the Forca pref 0 to 4; tipo 2 at Forca 1 expects
		// 35, and Forca 4 gives 0 for every type.
		int[,] esperado = { { 3, 4, 8, 10, 0 }, { 12, 15, 20, 25, 0 }, { 30, 35, 40, 50, 0 }, { 65, 75, 85, 100, 0 } };
		for (int forca = 0; forca <= 4; forca++) {
			PlayerPrefs.SetInt("Forca", forca);
			for (int tipo = 0; tipo < 4; tipo++)
				Assert.Equal(esperado[tipo, forca], disparo.VerificaValorDanoDisparo((TiposDisparo)tipo));
		}
	}

	[Fact]
	public void TiroInimigoContatoSangueEPontosDependemDoTipoDoInimigo()
	{
		var partida = new Partida();
		partida.Rodar("frames 130", "tap BT_Play_Apresentacao");
		var gerador = (ControladorSpawnsInimigos)Object.FindObjectOfType(typeof(ControladorSpawnsInimigos));
		// Phase 1, 3 and 4 prefabs with duplicates removed; the first five are taken, in order, as
		// enemy types 0 to 4.
		GameObject[] prefabs = gerador.inimigosPrefabs_fase_1.Concat(gerador.inimigosPrefabs_fase_3).Concat(gerador.inimigosPrefabs_fase_4).Distinct().ToArray();
		int[] sangue = { 10, 25, 50, 100, 120 }, contato = { 5, 10, 15, 20, 30 }, pontos = { 5, 15, 25, 50, 75 }, tiro = { 10, 20, 30, 40, 50 };
		for (int tipo = 0; tipo < 5; tipo++) {
			var inimigo = (GameObject)Object.Instantiate(prefabs[tipo], new Vector3(0, 3, 0), Quaternion.identity);
			partida.Rodar("frames 1");
			Obstaculos obstaculo = inimigo.GetComponent<Obstaculos>();
			Assert.Equal(contato[tipo], obstaculo.ValorDanoCadaInimigo((TiposInimigos)tipo));
			Assert.Equal(tiro[tipo], obstaculo.missil.GetComponent<DisparoInimigo>().VerificaValorDanoDisparo((TipoDisparoInimigo)tipo));
			int score = partida.jogo.GetScore();
			obstaculo.ResetarSangueInimigo();
			// One short of full blood keeps the enemy active; the last point deactivates it and
			// scores, e.g. type 2 survives 49, dies at 50 and adds 25.
			obstaculo.SubSangueInimigo(sangue[tipo] - 1);
			Assert.True(inimigo.activeSelf);
			obstaculo.SubSangueInimigo(1);
			Assert.False(inimigo.activeSelf);
			Assert.Equal(score + pontos[tipo], partida.jogo.GetScore());
		}
	}

	[Fact]
	public void ABarraAcendeUmSegmentoPorDezPontosDeSangueAcimaDeZero()
	{
		var partida = new Partida();
		partida.Jogar();
		// One segment per started ten above zero: 91 lights 10, 11 lights 2, 0 or below none.
		int[,] casos = { { 100, 10 }, { 91, 10 }, { 90, 9 }, { 55, 6 }, { 11, 2 }, { 10, 1 }, { 1, 1 }, { 0, 0 }, { -5, 0 } };
		for (int i = 0; i < casos.GetLength(0); i++) {
			partida.jogo.sangue = casos[i, 0];
			partida.jogo.AtualizaBarraEnergia();
			Assert.Equal(casos[i, 1], partida.jogo.sangueParcial.Count(s => s.activeSelf));
		}
	}

	[Fact]
	public void SangueAcimaDeZeroSoAtingeEEmZeroGastaAVidaEAcabaARodada()
	{
		var partida = new Partida();
		partida.Jogar();
		ControladorGame jogo = partida.jogo;
		partida.Ouvidos();
		jogo.SubSangue(30);
		Assert.Equal(70, jogo.sangue);
		Assert.Equal(GameStates.INGAME, partida.estado);
		Assert.Equal(new[] { "somAtingidoPersonagem" }, partida.Ouvidos());

		// With two lives, losing the remaining 70 spends a life, refills blood to 100 and keeps
		// the round; SubVida from one life reaches GAMEOVER.
		jogo.vida = 2;
		jogo.SubSangue(70);
		Assert.Equal(1, jogo.GetVida());
		Assert.Equal(100, jogo.sangue);
		Assert.Equal(GameStates.INGAME, partida.estado);
		Assert.Equal(new[] { "somMortePersonagem" }, partida.Ouvidos());

		jogo.SubVida();
		Assert.Equal(0, jogo.GetVida());
		Assert.Equal(GameStates.GAMEOVER, partida.estado);
	}
}
