using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

// The engine's stand-in holds one running scene, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A launch of the game for a test: the example's scene and its typed commands.</summary>
public class Partida
{
	public readonly Cena cena;
	readonly Comandos comandos;

	/// <summary>A first launch removes the saved prefs; a later one keeps what the last launch saved.</summary>
	public Partida(bool primeiroLancamento = true)
	{
		if (primeiroLancamento)
			File.Delete("PlayerPrefs.txt");
		cena = Cena.Montar();
		comandos = new Comandos(cena, TextWriter.Null);
	}

	/// <summary>A later launch, after a first one that left this weapon and strength saved.</summary>
	public static Partida ComProgresso(int arma, int forca)
	{
		new Partida().Rodar("frames 1");
		PlayerPrefs.SetInt("Arma", arma);
		PlayerPrefs.SetInt("Forca", forca);
		PlayerPrefs.Save();
		return new Partida(primeiroLancamento: false);
	}

	public ControladorGame jogo => cena.jogo;
	public GameStates estado => jogo.GetCurrentState();

	/// <summary>Runs the command lines; false once the game has quit.</summary>
	public bool Rodar(params string[] linhas)
	{
		foreach (string linha in linhas)
			if (!comandos.Executar(linha))
				return false;
		return true;
	}

	/// <summary>From the launch to a round in play, as a player gets there.</summary>
	public void Jogar()
	{
		Rodar("frames 130", "tap BT_Play_Apresentacao", "frames 20", "tap 400 360");
	}

	/// <summary>A round played into the ground, up to the game-over panel.</summary>
	public void ChegarAoRanking()
	{
		Jogar();
		for (int i = 0; i < 200 && estado == GameStates.INGAME; i++)
			Rodar("hold 100 100 1");
		Ate(() => estado == GameStates.RANKING, 300);
		Rodar("frames 1");
	}

	/// <summary>Runs frames until the condition holds, at most limite of them.</summary>
	public bool Ate(Func<bool> condicao, int limite)
	{
		for (int i = 0; i < limite && !condicao(); i++)
			Rodar("frames 1");
		return condicao();
	}

	public List<string> Vistos() => Comandos.NaVista(Comandos.CameraDoTopo()).ConvertAll(o => o.name);

	public string Camera() => Comandos.CameraDoTopo().name;

	public List<string> Ouvidos()
	{
		List<string> nomes = Engine.heard.ConvertAll(clip => clip.name);
		Engine.heard.Clear();
		return nomes;
	}

	/// <summary>Whether the object is still in the scene, active or not (not destroyed).</summary>
	public static bool NaCena(GameObject objeto) => Resources.FindObjectsOfTypeAll(typeof(GameObject)).Contains(objeto);

	public static T[] Ativos<T>() where T : Component => (T[])UnityEngine.Object.FindObjectsOfType(typeof(T));
}
