/*
 * Checks that each finished round adds its score to Money while Score keeps only the best.
 */
using UnityEngine;
using Xunit;

public class GameOverTestes
{
	[Fact]
	public void CadaRodadaVaiParaODinheiroESoUmScoreMaiorSubstituiOMelhor()
	{
		new Partida().Rodar("frames 1");
		var gameOver = (ControladorGameOverNew)Object.FindObjectOfType(typeof(ControladorGameOverNew));
		// From zero, 30, then 10, then 50 for the market give Money 30, 40 and 90, while Score
		// stays 30.
		gameOver.SetGameOver(30);
		Assert.Equal(30, PlayerPrefs.GetInt("Money"));
		Assert.Equal(30, PlayerPrefs.GetInt("Score"));
		gameOver.SetGameOver(10);
		Assert.Equal(40, PlayerPrefs.GetInt("Money"));
		Assert.Equal(30, PlayerPrefs.GetInt("Score"));
		gameOver.SetScoreSaidaGameParaMercado(50);
		Assert.Equal(90, PlayerPrefs.GetInt("Money"));
		Assert.Equal(30, PlayerPrefs.GetInt("Score"));
	}
}
