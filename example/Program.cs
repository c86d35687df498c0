using System;

// The start: a launch of the game, driven by commands on standard input (see README.md).
Cena cena = Cena.Montar();
var comandos = new Comandos(cena, Console.Out);
string linha;
while ((linha = Console.ReadLine()) != null)
	if (!comandos.Executar(linha)) {
		Console.WriteLine("quit");
		return;
	}
