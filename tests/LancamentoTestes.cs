/*
 * Checks start-up: a first launch writes default prefs, and a later launch keeps the saved
 * progress. After 130 frames, about 2.2 s, the opening screen shows with its buttons and music.
 */
using UnityEngine;
using Xunit;

public class LancamentoTestes
{
	[Fact]
	public void PrimeiroLancamentoZeraTudoEOSeguinteGuardaOProgresso()
	{
		var partida = new Partida();
		Assert.Equal(GameStates.SPLASHSCREEN, partida.estado);
		Assert.Equal("cameraSplashScreen", partida.Camera());
		partida.Rodar("frames 130");
		Assert.Equal(GameStates.APRESENTACAO, partida.estado);
		Assert.Equal("cameraApresentacao", partida.Camera());
		Assert.Contains("BT_Play_Apresentacao", partida.Vistos());
		Assert.Contains("BT_New_Game_Apresentacao", partida.Vistos());
		Assert.Equal("musicaAbertura", partida.cena.musica.audio.clip.name);
		Assert.True(partida.cena.musica.audio.isPlaying);
		// The string follows the order in which PlayerPrefs.All yields keys, so that order is
		// checked too.
		Assert.Equal("Score=0 Money=0 Arma=0 Forca=0 Som=SIM Musica=SIM NOVO_USUARIO=NAO", Prefs());

		PlayerPrefs.SetInt("Score", 35);
		PlayerPrefs.SetInt("Money", 15);
		PlayerPrefs.SetInt("Arma", 1);
		PlayerPrefs.SetInt("Forca", 2);
		PlayerPrefs.Save();
		// The values are saved before this launch, which is told it is not the first, so they must
		// survive it.
		partida = new Partida(primeiroLancamento: false);
		partida.Rodar("frames 130");
		Assert.Equal(GameStates.APRESENTACAO, partida.estado);
		Assert.Equal("Score=35 Money=15 Arma=1 Forca=2 Som=SIM Musica=SIM NOVO_USUARIO=NAO", Prefs());
	}

	static string Prefs() => string.Join(" ", System.Linq.Enumerable.Select(PlayerPrefs.All, p => p.Key + "=" + p.Value));
}
