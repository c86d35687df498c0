/*
 * Drives the game-over screen, the main menu and the market through Partida. Each test checks the
 * resulting state, camera, visible objects, music and PlayerPrefs. Most tests start from NoRanking
 * and then run taps and frame steps given as text commands. Rodar's boolean result is expected to
 * turn false once the game has closed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenusTestes
{
	/// <summary>
	/// Each case calls this for a fresh game on the ranking screen, so the taps of one case cannot
	/// affect the next.
	/// </summary>
	static Partida NoRanking()
	{
		var partida = new Partida();
		partida.ChegarAoRanking();
		Assert.Equal(GameStates.RANKING, partida.estado);
		return partida;
	}

	[Fact]
	public void OsBotoesDoGameOverLevamAoTutorialAoMenuEAoMercado()
	{
		Partida partida = NoRanking();
		partida.Rodar("tap BT_Restart");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.DoesNotContain("BT_Restart", partida.Vistos());
		// The state is TUTORIAL after a restart, yet the tutorial object must stay hidden.
		Assert.False(partida.jogo.tutorial.activeSelf);

		partida = NoRanking();
		partida.Rodar("tap BT_GameOverContinue");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.DoesNotContain("BT_GameOverContinue", partida.Vistos());

		partida = NoRanking();
		partida.Rodar("tap BT_MENU");
		Assert.Equal(GameStates.MAINMENU, partida.estado);
		Assert.Equal("cameraMenu", partida.Camera());

		partida = NoRanking();
		partida.Rodar("tap BT_Mercado");
		Assert.Equal(GameStates.MERCADO, partida.estado);
		Assert.Equal("cameraMercado", partida.Camera());
		Assert.Equal("musicaMercado", partida.cena.musica.audio.clip.name);
		Assert.True(partida.cena.musica.audio.isPlaying);
	}

	[Fact]
	public void ContinuarMostraOAvisoEDepoisVoltaAoTutorial()
	{
		Partida partida = NoRanking();
		partida.Rodar("tap BT_Continua_Game_Over");
		Assert.Equal(GameStates.GAMEOVERCONTINUE, partida.estado);
		Assert.Contains("screenContinuar", partida.Vistos());
		Assert.Contains("GameOverQuadrado", partida.Vistos());
		partida.Rodar("frames 100");
		Assert.Equal(GameStates.GAMEOVERCONTINUE, partida.estado);
		partida.Rodar("frames 30");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.DoesNotContain("screenContinuar", partida.Vistos());
	}

	[Fact]
	public void SairDoGameOverGravaAsPrefsEFechaOJogo()
	{
		Partida partida = NoRanking();
		int dinheiro = PlayerPrefs.GetInt("Money");
		// Rodar must return true for the quit tap itself, and false on the next frame, once the
		// game has closed.
		Assert.True(partida.Rodar("tap BT_Quit_GameOver"));
		Assert.Contains("screenExit", partida.Vistos());
		Assert.False(partida.Rodar("frames 1"));
		// Money read after Engine.Reset must equal the value from before quitting, so the prefs
		// were written when the game closed.
		Engine.Reset();
		Assert.Equal(dinheiro, PlayerPrefs.GetInt("Money"));

		partida = NoRanking();
		// Declining with BT_GameOverNo must also close the game by the following frame.
		Assert.False(partida.Rodar("tap BT_GameOverNo", "frames 1"));
	}

	[Fact]
	public void OCarrinhoPoeOScoreNoDinheiroEAbreOMercado()
	{
		var partida = new Partida();
		partida.Jogar();
		Assert.True(partida.Ate(() => partida.jogo.GetScore() > 0, 1200));
		int score = partida.jogo.GetScore();
		partida.Rodar("tap BT_ScoreTotal");
		Assert.Equal(score, PlayerPrefs.GetInt("Money"));
		Assert.Equal(GameStates.MERCADO, partida.estado);
		Assert.Equal("cameraMercado", partida.Camera());
	}

	[Fact]
	public void OMenuPrincipalLevaAoTutorialAoMercadoEAConfirmacaoDeSaida()
	{
		Partida partida = NoRanking();
		partida.Rodar("tap BT_MENU", "frames 1", "tap BT_OK");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.Equal("cameraPrincipal", partida.Camera());

		partida = NoRanking();
		partida.Rodar("tap BT_MENU", "frames 1", "tap BT_Mercado");
		Assert.Equal(GameStates.MERCADO, partida.estado);

		partida = NoRanking();
		partida.Rodar("tap BT_MENU", "frames 1", "tap BT_Quit");
		Assert.True(partida.jogo.localConfirmacaoSaidaMenu.activeSelf);
		Assert.Contains("BT_Sim", partida.Vistos());
	}

	static string Progresso() => $"Money={PlayerPrefs.GetInt("Money")} Arma={PlayerPrefs.GetInt("Arma")} Forca={PlayerPrefs.GetInt("Forca")}";

	/// <summary>
	/// The texture name's suffix shows the item's state, such as em_uso, habilitada or
	/// desabilitada.
	/// </summary>
	static string Textura(string item) => GameObject.Find(item).renderer.material.mainTexture.name;

	[Fact]
	public void NoMercadoSeCompraAArmaEAForcaQueODinheiroPagaEASeguinteRodadaUsaAArma()
	{
		var partida = Partida.ComProgresso(3, 3);
		partida.Rodar("frames 130", "tap BT_New_Game_Apresentacao", "frames 20", "tap 400 360");
		Assert.True(partida.Ate(() => partida.estado == GameStates.RANKING, 6000));
		partida.Rodar("frames 1", "tap BT_Mercado", "frames 1");
		int dinheiro = PlayerPrefs.GetInt("Money");
		// The round leaves 35 to 59 in Money, enough for Arma_2 at 20 but, as the textures show,
		// not for Arma_3.
		Assert.InRange(dinheiro, 35, 59);
		ControladorMercado mercado = Partida.Ativos<ControladorMercado>().Single();
		Assert.Equal("$ " + dinheiro, mercado.dinheiroAtual.text);
		Assert.Equal(new[] { "Arma_1_em_uso", "Arma_2_habilitada", "Arma_3_desabilitada", "Arma_4_desabilitada" }, new[] { "Arma_1", "Arma_2", "Arma_3", "Arma_4" }.Select(Textura));

		// Choosing an item that cannot be paid for and then tapping the background must leave the
		// buy button hidden.
		partida.Rodar("tap Arma_3", "frames 1", "tap fundoMercado", "frames 1");
		Assert.False(mercado.botaoComprarArma.activeSelf);
		partida.Rodar("tap Arma_2", "frames 1");
		Assert.Contains("Buy_Armas", partida.Vistos());
		partida.Ouvidos();
		partida.Rodar("tap Buy_Armas", "frames 1");
		// Buying Arma_2 costs 20 and stores Arma as 1, so the stored value counts from 0 for the
		// first item.
		Assert.Equal(dinheiro - 20, PlayerPrefs.GetInt("Money"));
		Assert.Equal(1, PlayerPrefs.GetInt("Arma"));
		Assert.Equal(0, PlayerPrefs.GetInt("Forca"));
		Assert.Contains("somCompraMercado", partida.Ouvidos());
		Assert.Equal("Arma_2_em_uso", Textura("Arma_2"));
		Assert.DoesNotContain("Buy_Armas", partida.Vistos());

		partida.Rodar("tap BT_Forca", "frames 1");
		Assert.True(mercado.abaForca.activeSelf);
		Assert.False(mercado.abaArmas.activeSelf);
		Assert.Equal("Forca_2_habilitada", Textura("Forca_2"));
		partida.Rodar("tap Forca_2", "frames 1", "tap Buy_Forca", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("Forca"));
		Assert.Equal(1, PlayerPrefs.GetInt("Arma"));
		// Forca_2 costs 15, which makes 35 spent in all, and buying it leaves Arma at 1.
		Assert.Equal(dinheiro - 35, PlayerPrefs.GetInt("Money"));

		PlayerPrefs.SetInt("Money", 60);
		partida.Rodar("tap BT_Armas", "frames 1", "tap Arma_3", "frames 1", "tap BT_Forca", "frames 1", "tap Forca_3", "frames 1", "tap Buy_Forca", "frames 1");
		partida.Rodar("tap BT_Armas", "frames 1", "tap Buy_Armas", "frames 1");
		// With 60, only the Forca purchase goes through: 45 is spent and Forca becomes 2, and the
		// 15 left do not buy Arma_3.
		Assert.Equal("Money=15 Arma=1 Forca=2", Progresso());
		PlayerPrefs.SetInt("Money", 120);
		partida.Rodar("tap BT_Forca", "frames 1", "tap Forca_4", "frames 1", "tap BT_Armas", "frames 1", "tap Arma_3", "frames 1", "tap Buy_Armas", "frames 1");
		partida.Rodar("tap BT_Forca", "frames 1", "tap Buy_Forca", "frames 1");
		Assert.Equal("Money=60 Arma=2 Forca=0", Progresso());

		partida.Rodar("tap BT_Bonus");
		Assert.True(mercado.abaBonus.activeSelf);
		Assert.False(mercado.abaForca.activeSelf || mercado.abaArmas.activeSelf);

		partida.Rodar("tap BT_Jogar");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.Equal("cameraPrincipal", partida.Camera());
		partida.Rodar("frames 20", "tap 400 360");
		partida.Ouvidos();
		// Arma 2 is the third weapon, so the next round must fire torpedoes with the Arma_3 firing
		// sound.
		Assert.True(partida.Ate(() => Partida.Ativos<Disparo>().Length > 0, 1200));
		Assert.Equal(TiposDisparo.TORPEDO, Partida.Ativos<Disparo>()[0].tipoDisparo);
		Assert.Contains("somDisparoArma_3", partida.Ouvidos());
	}

	[Fact]
	public void OsItensMostramCompradoEmUsoAoAlcanceOuForaEOPrimeiroNuncaEstaAVenda()
	{
		var partida = new Partida();
		partida.Jogar();
		partida.Rodar("tap BT_ScoreTotal", "frames 1");
		ControladorMercado mercado = Partida.Ativos<ControladorMercado>().Single();
		(int arma, int dinheiro, string[] texturas, bool[] liberadas)[] casos = {
			(0, 1000, new[] { "em_uso", "habilitada", "habilitada", "habilitada" }, new[] { false, true, true, true }),
			(1, 70, new[] { "comprada", "em_uso", "habilitada", "desabilitada" }, new[] { false, false, true, false }),
			(3, 0, new[] { "comprada", "comprada", "comprada", "em_uso" }, new[] { false, false, false, false }),
		};
		// Each case sets the owned index and Money. Items before the owned one read comprada and
		// the owned one em_uso. Later items read habilitada or desabilitada by price, and the
		// first item is never on sale. With 70 and index 1, the third item is in reach but the
		// fourth is not.
		foreach (string aba in new[] { "Arma", "Forca" }) {
			if (aba == "Forca")
				partida.Rodar("tap BT_Forca", "frames 1");
			foreach (var caso in casos) {
				PlayerPrefs.SetInt(aba, caso.arma);
				PlayerPrefs.SetInt("Money", caso.dinheiro);
				partida.Rodar("frames 1");
				// Substring skips the item prefix: 7 characters for Arma, so "Arma_2_habilitada"
				// gives "habilitada", and 8 for Forca.
				Assert.Equal(caso.texturas, Enumerable.Range(1, 4).Select(i => Textura(aba + "_" + i).Substring(aba.Length + 3)));
				Assert.Equal(caso.liberadas, aba == "Arma" ? mercado.armasLiberadas : mercado.forcaLiberadas);
			}
		}
	}
}
