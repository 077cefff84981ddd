// The start: plays the engine's part. It loads the level (Nivel), runs frames on the stand-in and
// reads a player's actions from standard input, one a line; the README lists them.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Nivel nivel = new Nivel();
string vista = "";
Console.WriteLine("Órdenes: tecla E|Escape, entra|sale puntero|jugador <objeto>, choca <objeto>, clic <botón>, desliza <valor>, raton <dx> <dy>, espera <segundos>");
Jugar(1, 0.02f);
string linea;
while (!Motor.terminado && (linea = Console.ReadLine()) != null) {
	string[] partes = linea.Trim().Split(' ', 2);
	string resto = partes.Length > 1 ? partes[1].Trim() : "";
	string[] dos = resto.Split(' ', 2);
	GameObject quien = dos[0] == "puntero" ? nivel.puntero : dos[0] == "jugador" ? nivel.jugador : null;
	Collider objeto = GameObject.Find(partes[0] == "choca" ? resto : dos[^1])?.GetComponent<Collider>();
	Collider bala = GameObject.Find("Bala")?.GetComponent<Collider>();
	float x = 0, y = 0;
	switch (partes[0]) {
	case "tecla" when Enum.TryParse(resto, out KeyCode tecla):
		Motor.Pulsar(tecla);
		break;
	case "entra" when quien != null && objeto != null && dos.Length == 2:
		Motor.Tocar(quien.GetComponent<Collider>(), objeto);
		break;
	case "sale" when quien != null && objeto != null && dos.Length == 2:
		Motor.Separar(quien.GetComponent<Collider>(), objeto);
		break;
	case "choca" when bala != null && objeto != null:
		Motor.Chocar(bala, objeto);
		break;
	case "clic" when resto != "":
		Motor.Clic(resto);
		break;
	case "desliza" when float.TryParse(resto, out x):
		Motor.Arrastrar(x);
		break;
	case "raton" when dos.Length == 2 && float.TryParse(dos[0], out x) && float.TryParse(dos[1], out y):
		Motor.MoverRaton(x, y);
		break;
	case "espera" when float.TryParse(resto, out x) && x > 0:
		Jugar((int)Math.Ceiling(x * 10 - 1e-3), 0.1f);
		continue;
	default:
		Console.WriteLine("  Orden u objeto desconocido: " + linea);
		continue;
	}
	Jugar(2, 0.02f);
}

// Runs the frames, then prints what happened, what is on screen and the view's turn if it changed.
void Jugar(int fotogramas, float segundos) {
	for (int i = 0; i < fotogramas && !Motor.terminado; i++) Motor.Fotograma(segundos);
	foreach (string informe in Motor.Informe) Console.WriteLine("  " + informe);
	Motor.Informe.Clear();
	if (Motor.Pantalla.Count > 0) Console.WriteLine("  pantalla: " + string.Join(" | ", Motor.Pantalla));
	string ahora = "vista: giro " + nivel.jugador.transform.eulerAngles.y + ", inclinación " + nivel.camara.transform.eulerAngles.x;
	if (ahora != vista) Console.WriteLine("  " + (vista = ahora));
}
