/*
 * Turns typed lines into input and frames: Executar parses a command, sets the pointer, button or
 * key through Engine.SetInput and runs Engine.Frame as often as asked, stopping once the game
 * quits. The pointer persists between commands, so frames reuses the last tap or hold position.
 * Mostrar prints the top camera's view, visible texts, ship position, scenery, music, sounds heard
 * since the last show, and the prefs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The typed commands: they feed input and run frames, as a player's hand and the engine would,
/// and `show` prints what the screen would show. No command calls a game method to make
/// something happen.
/// </summary>
public class Comandos
{
	readonly Cena cena;
	readonly TextWriter saida;
	/// <summary>
	/// Screen position of the pointer, kept across commands.
	/// </summary>
	Vector3 ponteiro;

	public Comandos(Cena cena, TextWriter saida)
	{
		this.cena = cena;
		this.saida = saida;
	}

	/// <summary>Runs one command line; false once the game has quit.</summary>
	public bool Executar(string linha)
	{
		string[] parte = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (parte.Length == 0)
			return true;
		switch (parte[0]) {
			case "frames":
				// frames N runs N frames with the button up; a missing or non-numeric N throws.
				return Quadros(int.Parse(parte[1]), false, null);
			case "tap":
				if (!Apontar(parte))
					return true;
				// A tap is one frame held then one released; SetInput copies the previous held
				// flag into wasHeld, so the second frame sees the release.
				return Quadros(1, true, null) && Quadros(1, false, null);
			case "hold":
				ponteiro = new Vector3(Numero(parte[1]), Numero(parte[2]), 0);
				// hold X Y N keeps the button down for N frames, then releases it for one frame.
				return Quadros(int.Parse(parte[3]), true, null) && Quadros(1, false, null);
			case "key":
				// The key is set for one frame only; the next SetInput clears it.
				return Quadros(1, false, Enum.Parse<KeyCode>(parte[1]));
			case "show":
				Mostrar();
				return true;
		}
		saida.WriteLine("unknown command: " + linha);
		return true;
	}

	/// <summary>
	/// Invariant culture, so 1.5 parses the same on every machine.
	/// </summary>
	static float Numero(string texto) => float.Parse(texto, CultureInfo.InvariantCulture);

	bool Quadros(int quantos, bool pressionado, KeyCode? tecla)
	{
		for (int i = 0; i < quantos; i++) {
			Engine.SetInput(ponteiro, pressionado, tecla);
			// A quit stops the loop at once, skipping any remaining frames.
			if (!Engine.Frame())
				return false;
		}
		return true;
	}

	// tap X Y, or tap NAME: the screen point of the active object NAME in the top camera's view
	bool Apontar(string[] parte)
	{
		if (parte.Length == 3) {
			ponteiro = new Vector3(Numero(parte[1]), Numero(parte[2]), 0);
			return true;
		}
		// Names are searched only in the top camera's view, so a name shared across views resolves
		// to the one on screen.
		Camera camera = CameraDoTopo();
		foreach (GameObject objeto in NaVista(camera))
			if (objeto.name == parte[1]) {
				ponteiro = camera.WorldToScreenPoint(objeto.transform.position);
				return true;
			}
		saida.WriteLine("not in view: " + parte[1]);
		return false;
	}

	/// <summary>
	/// Picks the enabled camera with the greatest depth; on a tie the first one found stays, and
	/// with none enabled it returns null.
	/// </summary>
	public static Camera CameraDoTopo()
	{
		Camera topo = null;
		foreach (Camera camera in (Camera[])UnityEngine.Object.FindObjectsOfType(typeof(Camera)))
			if (camera.enabled && (topo == null || camera.depth > topo.depth))
				topo = camera;
		return topo;
	}

	/// <summary>The active objects in the camera's view that have a collider or an enabled renderer.</summary>
	public static List<GameObject> NaVista(Camera camera)
	{
		var vistos = new List<GameObject>();
		// Half the view width is orthographicSize times the aspect; for a size of 5 on 1920 by
		// 1080 that is 5 × 1920 / 1080 ≈ 8.89.
		float metade = camera.orthographicSize * Screen.width / Screen.height;
		foreach (Transform objeto in (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform))) {
			GameObject go = objeto.gameObject;
			Vector3 p = objeto.position - camera.transform.position;
			bool visivel = go.GetComponent<Collider>() != null || go.GetComponent<Collider2D>() != null
				|| (go.renderer != null && go.renderer.enabled);
			if (visivel && Math.Abs(p.x) <= metade && Math.Abs(p.y) <= camera.orthographicSize)
				vistos.Add(go);
		}
		return vistos;
	}

	static string Imagem(GameObject objeto)
	{
		Renderer renderer = objeto.renderer;
		// A sprite renderer reports its sprite's name, any other renderer its material's texture
		// name; no name gives an empty string.
		string nome = renderer is SpriteRenderer sprite ? sprite.sprite?.name : renderer?.material.mainTexture?.name;
		return nome == null ? "" : " [" + nome + "]";
	}

	void Mostrar()
	{
		Camera camera = CameraDoTopo();
		saida.WriteLine("state: " + cena.jogo.GetCurrentState());
		saida.WriteLine("camera: " + camera?.name);
		saida.WriteLine("objects: " + string.Join(", ", NaVista(camera).ConvertAll(o => o.name + Imagem(o))));
		var textos = new List<string>();
		foreach (TextMesh texto in (TextMesh[])UnityEngine.Object.FindObjectsOfType(typeof(TextMesh)))
			if (texto.renderer.enabled)
				textos.Add(texto.name + "=" + texto.text);
		saida.WriteLine("texts: " + string.Join(", ", textos));
		Vector3 nave = cena.nave.transform.position;
		saida.WriteLine(FormattableString.Invariant($"nave: {nave.x:0.00} {nave.y:0.00}"));
		var cenarios = new List<string>();
		foreach (GameObject cenario in new[] { cena.jogo.cenario_01, cena.jogo.cenario_02, cena.jogo.cenario_03 })
			if (cenario.activeInHierarchy) {
				Material material = cenario.renderer.material;
				cenarios.Add(FormattableString.Invariant($"{cenario.name} [{material.mainTexture.name}] {material.GetTextureOffset("_MainTex").x:0.000}"));
			}
		saida.WriteLine("cenario: " + string.Join(", ", cenarios));
		AudioSource musica = cena.musica.audio;
		saida.WriteLine("music: " + musica.clip?.name + (musica.isPlaying ? " playing" : " stopped"));
		var sons = new List<string>();
		// Sounds are grouped by clip name with a count, then cleared, so each show lists only what
		// played since the previous one.
		foreach (var grupo in System.Linq.Enumerable.CountBy(Engine.heard, clip => clip.name))
			sons.Add(grupo.Key + " x" + grupo.Value);
		Engine.heard.Clear();
		saida.WriteLine("sounds: " + string.Join(", ", sons));
		var prefs = new List<string>();
		foreach (var (chave, valor) in PlayerPrefs.All)
			prefs.Add(chave + "=" + valor);
		saida.WriteLine("prefs: " + string.Join(" ", prefs));
	}
}
