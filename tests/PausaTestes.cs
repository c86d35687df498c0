/*
 * Drives whole launches through Partida's typed commands to check pausing, the exit confirmation
 * on each screen, and how the Musica and Som prefs gate the music and sound controllers.
 * Partida.Ouvidos clears the heard clips as it reads them, so calling it before an action isolates
 * what that action played.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PausaTestes
{
	static AudioSource Musica(Partida partida) => partida.cena.musica.audio;

	[Fact]
	public void OBotaoDePausaCongelaOJogoEBT_ExitRetoma()
	{
		var partida = new Partida();
		partida.Jogar();
		// Waits up to 600 frames for an enemy, so the freeze check has a moving object to compare.
		Assert.True(partida.Ate(() => Partida.Ativos<Obstaculos>().Length > 0, 600));
		// The tap at 10,470 is the pause button, as the PAUSE, cameraPause and stopped-music
		// assertions show.
		partida.Rodar("tap 10 470");
		Assert.Equal(GameStates.PAUSE, partida.estado);
		Assert.Equal("cameraPause", partida.Camera());
		Assert.Contains("BT_Exit", partida.Vistos());
		Assert.False(Musica(partida).isPlaying);
		Transform inimigo = Partida.Ativos<Obstaculos>()[0].transform;
		float x = inimigo.position.x;
		// Frames and a hold on the lower-left area, which moves the ship in play, must change
		// neither the enemy's x nor the ship's y while paused.
		partida.Rodar("frames 30", "hold 100 100 10");
		Assert.Equal(x, inimigo.position.x);
		Assert.Equal(0, partida.cena.nave.transform.position.y);

		partida.Rodar("tap BT_Exit");
		Assert.Equal(GameStates.INGAME, partida.estado);
		Assert.Equal("cameraPrincipal", partida.Camera());
		Assert.True(Musica(partida).isPlaying);
		partida.Rodar("frames 10");
		Assert.True(inimigo.position.x < x);
	}

	[Fact]
	public void OMenuDePausaReiniciaVaiAoMenuParaAMusicaETrocaMusicaESom()
	{
		var partida = new Partida();
		partida.Jogar();
		// Restart from the pause menu lands in TUTORIAL, so the round needs the 400,360 tap again.
		partida.Rodar("tap 10 470", "frames 1", "tap BT_Restart");
		Assert.Equal(GameStates.TUTORIAL, partida.estado);
		Assert.Equal("cameraPrincipal", partida.Camera());

		partida.Rodar("frames 20", "tap 400 360", "tap 10 470", "frames 1", "tap BT_Musica");
		Assert.Equal("NAO", PlayerPrefs.GetString("Musica"));
		Assert.False(Musica(partida).isPlaying);
		partida.Rodar("tap BT_Som");
		Assert.Equal("NAO", PlayerPrefs.GetString("Som"));
		partida.Rodar("tap BT_Door");
		Assert.False(Musica(partida).isPlaying);
		Assert.Equal(GameStates.PAUSE, partida.estado);
		partida.Rodar("tap BT_Menu");
		Assert.Equal(GameStates.MAINMENU, partida.estado);
		Assert.Equal("cameraMenu", partida.Camera());
	}

	[Fact]
	public void EscapeNoJogoPedeConfirmacaoComOTempoParadoENaoRetoma()
	{
		var partida = new Partida();
		// Escape on the opening screen, before and after its 130 frames, opens neither exit
		// confirmation; the BT_Som tap sets the Som pref read back after the quit.
		partida.Rodar("key Escape", "frames 130", "key Escape", "tap BT_Som");
		Assert.Equal(GameStates.APRESENTACAO, partida.estado);
		Assert.False(partida.jogo.localConfirmacaoSaidaMenu.activeSelf || partida.jogo.localConfirmacaoSaidaPrincipal.activeSelf);

		partida.Rodar("tap BT_Play_Apresentacao", "frames 20", "tap 400 360", "key Escape");
		Assert.Equal(GameStates.PAUSE, partida.estado);
		Assert.Contains("localConfirmacaoSaidaPrincipal", partida.Vistos());
		// In a round, Escape pauses with the confirmation shown and Time.timeScale at 0; BT_Nao
		// restores INGAME and a scale of 1.
		Assert.Equal(0, Time.timeScale);
		partida.Rodar("tap BT_Nao");
		Assert.Equal(GameStates.INGAME, partida.estado);
		Assert.DoesNotContain("localConfirmacaoSaidaPrincipal", partida.Vistos());
		Assert.Equal(1, Time.timeScale);

		partida.Rodar("key Escape");
		// BT_Sim quits, so Rodar returns false; the Som pref set on the opening screen must still
		// read NAO.
		Assert.False(partida.Rodar("tap BT_Sim"));
		Engine.Reset();
		Assert.Equal("NAO", PlayerPrefs.GetString("Som"));
	}

	[Fact]
	public void NoMenuNoMercadoENaPausaCadaTelaMostraASuaConfirmacao()
	{
		var partida = new Partida();
		partida.ChegarAoRanking();
		// Reading Ouvidos drops earlier sounds, leaving only the menu confirmation's clip.
		partida.Rodar("tap BT_MENU", "frames 1");
		partida.Ouvidos();
		partida.Rodar("key Escape");
		Assert.Contains("localConfirmacaoSaidaMenu", partida.Vistos());
		Assert.Equal(new[] { "musicaConfirmacaoSaida" }, partida.Ouvidos());
		partida.Rodar("tap BT_Nao");
		Assert.DoesNotContain("localConfirmacaoSaidaMenu", partida.Vistos());
		Assert.Equal(GameStates.MAINMENU, partida.estado);

		partida.Rodar("tap BT_Mercado", "frames 1", "tap BT_Quit");
		Assert.Contains("localConfirmacaoSaidaMercado", partida.Vistos());
		Assert.Equal("musicaMercado", Musica(partida).clip.name);
		partida.Rodar("tap BT_Nao");
		Assert.Equal(GameStates.MERCADO, partida.estado);
		Assert.DoesNotContain("localConfirmacaoSaidaMercado", partida.Vistos());

		// Escape while already paused shows the pause confirmation, and BT_Nao leaves the game in
		// PAUSE rather than resuming.
		partida.Rodar("tap BT_Jogar", "frames 20", "tap 400 360", "tap 10 470", "frames 1", "key Escape");
		Assert.Contains("localConfirmacaoSaidaPause", partida.Vistos());
		partida.Rodar("tap BT_Nao");
		Assert.Equal(GameStates.PAUSE, partida.estado);
		Assert.DoesNotContain("localConfirmacaoSaidaPause", partida.Vistos());
	}

	/// <summary>
	/// Sprite name on the button's SpriteRenderer; the cast throws for any other renderer type.
	/// </summary>
	static string Icone(string botao) => ((SpriteRenderer)GameObject.Find(botao).renderer).sprite.name;

	[Fact]
	public void SomEMusicaTrocamAsPrefsEOsIconesECalamOJogo()
	{
		var partida = new Partida();
		partida.Rodar("frames 130", "tap BT_Musica", "frames 10");
		Assert.Equal("NAO", PlayerPrefs.GetString("Musica"));
		Assert.Equal("iconeDesligado", Icone("BT_Musica"));
		Assert.False(Musica(partida).isPlaying);
		partida.Rodar("tap BT_Musica", "frames 1");
		Assert.Equal("SIM", PlayerPrefs.GetString("Musica"));
		Assert.Equal("iconeLigado", Icone("BT_Musica"));
		Assert.True(Musica(partida).isPlaying);

		partida.Rodar("tap BT_Som", "frames 1");
		Assert.Equal("NAO", PlayerPrefs.GetString("Som"));
		Assert.Equal("iconeDesligado", Icone("BT_Som"));
		// With Som at NAO, 600 frames of a round score points yet no clip is heard, while the
		// music keeps playing.
		partida.Rodar("tap BT_Play_Apresentacao", "frames 20", "tap 400 360");
		partida.Ouvidos();
		partida.Rodar("frames 600");
		Assert.True(partida.jogo.GetScore() > 0);
		Assert.Empty(partida.Ouvidos());
		Assert.True(Musica(partida).isPlaying);
	}

	[Fact]
	public void SoAFaixaDaFase2RecomecaTocandoENadaTocaComAMusicaDesligada()
	{
		var partida = new Partida();
		partida.Rodar("frames 130");
		ControladorMusica musica = partida.cena.musica;
		// Each track is stopped, the heard list cleared, and the track requested twice. Only
		// MUSICA_JOGO_FASE_2 is heard twice, so a repeat of any other track is not heard again;
		// with Musica at NAO nothing is heard.
		foreach (string ligada in new[] { "SIM", "NAO" }) {
			PlayerPrefs.SetString("Musica", ligada);
			foreach (MusicasGame faixa in System.Enum.GetValues<MusicasGame>()) {
				musica.PararMusica();
				partida.Ouvidos();
				musica.PlayMusica(faixa);
				musica.PlayMusica(faixa);
				int vezes = ligada == "NAO" ? 0 : faixa == MusicasGame.MUSICA_JOGO_FASE_2 ? 2 : 1;
				Assert.Equal(vezes, partida.Ouvidos().Count);
				Assert.Equal(ligada == "SIM", musica.IsPlay());
			}
		}
		Assert.Equal("musicaJogo_Fase_2", Musica(partida).clip.name);
	}

	[Fact]
	public void PausaMusicaParaERetomaSoComAMusicaLigada()
	{
		var partida = new Partida();
		partida.Rodar("frames 130");
		ControladorMusica musica = partida.cena.musica;
		// Pausing and resuming act only while Musica is SIM: at NAO, pausing leaves it playing,
		// and after PararMusica unpausing does not start it.
		musica.PausaMusica(true);
		Assert.False(musica.IsPlay());
		musica.PausaMusica(false);
		Assert.True(musica.IsPlay());
		PlayerPrefs.SetString("Musica", "NAO");
		musica.PausaMusica(true);
		Assert.True(musica.IsPlay());
		musica.PararMusica();
		musica.PausaMusica(false);
		Assert.False(musica.IsPlay());
	}

	[Fact]
	public void OsEfeitosSoTocamComOSomLigado()
	{
		new Partida().Rodar("frames 1");
		var som = (ControladorSom)Object.FindObjectOfType(typeof(ControladorSom));
		// Each effect plays once at SIM and once at NAO; exactly one heard clip afterwards means
		// the NAO call added nothing.
		foreach (SonsGame efeito in System.Enum.GetValues<SonsGame>()) {
			PlayerPrefs.SetString("Som", "SIM");
			Engine.heard.Clear();
			som.PlaySound(efeito);
			Assert.Single(Engine.heard);
			PlayerPrefs.SetString("Som", "NAO");
			som.PlaySound(efeito);
			Assert.Single(Engine.heard);
		}
	}
}
