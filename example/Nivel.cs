// The level, laid out as the scene would hold it: objects made in code, public fields set as the
// Inspector would set them. The objects' names are the ones the README lists.
using UnityEngine;

public class Nivel {
	public readonly GameObject jugador, camara, puntero;

	/// <summary>
	/// Reiniciar comes first because every GameObject constructor adds itself to Motor.escena;
	/// otherwise a second level would sit beside the last one's objects, log and clock.
	/// </summary>
	public Nivel() {
		Motor.Reiniciar();
		jugador = Objeto("Jugador", null, "Player");
		// MouseLook rotates by (Mouse Y * sensitivityY, Mouse X * sensitivityX, 0), so the player
		// only turns about the up axis and the camera below only tilts.
		jugador.AddComponent<MouseLook>().sensitivityY = 0;
		camara = Objeto("Camara", jugador);
		camara.AddComponent<MouseLook>().sensitivityX = 0;
		// Parented to the camera, the pointer is in play only while the camera and the player are
		// active.
		puntero = Objeto("Puntero", camara, "Pointer");
		detectarItem item = puntero.AddComponent<detectarItem>();
		item.pers = jugador;
		item.bling = Sonido("bling");
		item.paper = Sonido("paper");
		GUImenu menu = jugador.AddComponent<GUImenu>();
		menu.camera = camara;
		menu.fail = Sonido("fail");
		menu.notes = new Texture[9];
		item.arrayLlaves = new GameObject[9];

		GameObject habitacion1 = Objeto("Habitacion1");
		for (int i = 0; i < 9; i++) {
			// Index i ties texture "nota" + (i + 1), note "Nota" + (i + 1) and key "Objeto" + (i +
			// 1) together.
			menu.notes[i] = new Texture2D(400, 600) { name = "nota" + (i + 1) };
			Objeto("Nota" + (i + 1), habitacion1, "Note");
			// Keys start inactive, so GameObject.Find misses them until something shows them.
			item.arrayLlaves[i] = Objeto("Objeto" + (i + 1), habitacion1, "Key", false);
		}
		apagarLuces interruptor = Objeto("Interruptor", habitacion1).AddComponent<apagarLuces>();
		interruptor.luzGeneralSala = Objeto("LuzSala", habitacion1);
		interruptor.paredes = new[] { Objeto("Pared1", habitacion1), Objeto("Pared2", habitacion1) };
		foreach (GameObject pared in interruptor.paredes) pared.AddComponent<MeshRenderer>();
		interruptor.llave = Objeto("Llave", habitacion1, "Key", false);
		GameObject puerta = Objeto("Puerta", habitacion1);
		puerta.AddComponent<Animation>();
		abrirPuerta cerradura = puerta.AddComponent<abrirPuerta>();
		cerradura.abrir = Sonido("abrir");
		cerradura.noabre = Sonido("noabre");

		GameObject habitacion2 = Objeto("Habitacion2");
		// The closing door, threshold, substitute and open door are roots, so hiding a room leaves
		// them in play.
		cerrarPuerta cierre = Objeto("PuertaCierre").AddComponent<cerrarPuerta>();
		cierre.puertaprostidigosustituta = Objeto("PuertaSustituta");
		detectarJugador umbral = Objeto("Umbral").AddComponent<detectarJugador>();
		umbral.puerta = cierre.gameObject;
		umbral.cerrar = Sonido("cerrar");
		umbral.habanterior = habitacion1;
		umbral.habsigui = habitacion2;
		umbral.apetepuertadestruyetesesamo = Objeto("PuertaAbierta");

		encenderLuces luces = Objeto("Luces", habitacion2).AddComponent<encenderLuces>();
		luces.LuzSola = Objeto("LuzSola", habitacion2, activo: false);
		luces.Luces1 = Objeto("Luces1", habitacion2, activo: false);
		luces.Luces2 = Objeto("Luces2", habitacion2, activo: false);
		luces.Luces3 = Objeto("Luces3", habitacion2, activo: false);
		luces.Luces4 = Objeto("Luces4", habitacion2, activo: false);
		// Built without Objeto, its only collider is the MeshCollider and its tag stays
		// "Untagged".
		GameObject paredNinja = new GameObject("ParedNinja");
		paredNinja.transform.parent = habitacion2.transform;
		paredNinja.AddComponent<MeshCollider>();
		Objeto("Ninja", habitacion2).AddComponent<detectarPuntero>().paredNinja = paredNinja;

		Objeto("Bala").AddComponent<Bala>();
		// Drops the "oculta" lines that SetActive(false) wrote for the inactive objects during
		// building.
		Motor.Informe.Clear();
	}

	/// <summary>
	/// Every object gets a plain Collider so the host can make it touch or hit another; a null
	/// parent leaves it at the root.
	/// </summary>
	static GameObject Objeto(string nombre, GameObject padre = null, string tag = "Untagged", bool activo = true) {
		GameObject objeto = new GameObject(nombre) { tag = tag };
		objeto.transform.parent = padre?.transform;
		objeto.AddComponent<Collider>();
		objeto.SetActive(activo);
		return objeto;
	}

	/// <summary>
	/// Each sound is its own root object, so Play reports "suena" followed by the sound's name.
	/// </summary>
	static AudioSource Sonido(string nombre) => new GameObject(nombre).AddComponent<AudioSource>();
}
