/*
 * Plays the level through Motor as a player would, one scenario per method, and checks
 * Motor.Informe, Motor.Pantalla, Time, Screen and the objects found by name. Each helper wraps one
 * host action and then runs frames. Motor drops a press or click at the end of its frame, and the
 * next frame's OnGUI redraws the screen, so the helpers' extra frames let both show. Informe keeps
 * piling up until something clears it, so Oido matches any line written since the level loaded or
 * since the last clear.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's scene is one and static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job, through the level that the example builds; each starts from a new level.</summary>
public class Trabajos {
	Nivel nivel;

	/// <summary>
	/// xUnit builds a new instance for each test, so each one starts from a fresh level.
	/// </summary>
	public Trabajos() => Cargar();

	/// <summary>
	/// One frame after building, so every behaviour gets Start and a first fixed step before the
	/// test acts.
	/// </summary>
	void Cargar() {
		nivel = new Nivel();
		Fotogramas();
	}

	/// <summary>
	/// The default 0.02 s matches the fixed step, so each default frame runs one FixedUpdate and
	/// trigger pass.
	/// </summary>
	static void Fotogramas(int fotogramas = 1, float segundos = 0.02f) {
		for (int i = 0; i < fotogramas; i++) Motor.Fotograma(segundos);
	}

	static GameObject Buscar(string nombre) => GameObject.Find(nombre);
	/// <summary>
	/// Two frames: the key lasts only the first one, and the second frame's OnGUI draws the state
	/// it left.
	/// </summary>
	static void Tecla(KeyCode tecla, float segundos = 0.02f) { Motor.Pulsar(tecla); Fotogramas(2, segundos); }
	static void Clic(string boton) { Motor.Clic(boton); Fotogramas(2); }
	static bool Oido(string linea) => Motor.Informe.Contains(linea);
	/// <summary>
	/// The contact outlives this frame, so later frames send OnTriggerStay until Separar.
	/// </summary>
	void Tocar(GameObject quien, string que) { Motor.Tocar(quien.GetComponent<Collider>(), Buscar(que).GetComponent<Collider>()); Fotogramas(); }
	void Coger(string que) { Tocar(nivel.puntero, que); Tecla(KeyCode.E); }
	/// <summary>
	/// Taking a note shows it and pauses the game; Escape closes it and resumes.
	/// </summary>
	void CogerNota(int n) { Coger("Nota" + n); Tecla(KeyCode.Escape); }
	detectarItem Item => nivel.puntero.GetComponent<detectarItem>();
	MouseLook[] Miradas => new[] { nivel.jugador.GetComponent<MouseLook>(), nivel.camara.GetComponent<MouseLook>() };

	[Fact]
	public void EscapePausaYReanuda() {
		Tecla(KeyCode.Escape);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Screen.lockCursor);
		Assert.All(Miradas, m => Assert.False(m.enabled));
		Assert.Contains("[Continuar]", Motor.Pantalla);
		Motor.MoverRaton(3, 3);
		Fotogramas();
		Assert.Equal(default, nivel.jugador.transform.eulerAngles);
		Tecla(KeyCode.Escape);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Screen.lockCursor);
		Assert.All(Miradas, m => Assert.True(m.enabled));
		Assert.Empty(Motor.Pantalla);
	}

	/// <summary>
	/// The same 15 comes out in both rounds, so the second Continuar does not build on the first.
	/// </summary>
	[Fact]
	public void ContinuarAplicaLaSensibilidadSinAcumularla() {
		for (int vez = 0; vez < 2; vez++) {
			Tecla(KeyCode.Escape);
			Motor.Arrastrar(1.5f);
			Fotogramas();
			Clic("Continuar");
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(15f, Miradas[0].sensitivityX);
			Assert.Equal(15f, Miradas[1].sensitivityY);
		}
		// Mouse (2, 1): the player turns 2 * 15 = 30 about y and the camera tilts 1 * 15 = 15
		// about x, which gives the sum (15, 30, 0).
		Motor.MoverRaton(2, 1);
		Fotogramas();
		Assert.Equal(new Vector3(15, 30, 0), nivel.jugador.transform.eulerAngles + nivel.camara.transform.eulerAngles);
	}

	[Fact]
	public void SalirPideConfirmacion() {
		Tecla(KeyCode.Escape);
		Clic("Salir");
		Assert.Equal(new[] { "¿Abandonar el juego?", "[Salir]", "[Volver]" }, Motor.Pantalla);
		Clic("Volver");
		Assert.Contains("[Continuar]", Motor.Pantalla);
		Assert.False(Motor.terminado);
		Clic("Salir");
		Clic("Salir");
		Assert.True(Motor.terminado);
	}

	[Fact]
	public void NotasMuestraUnBotonPorNotaYCadaNota() {
		// With no notes yet, Notas plays fail and the game runs on; after n notes, exactly n NOTA
		// buttons show, and each one opens its own texture.
		Tecla(KeyCode.Escape);
		Clic("Notas");
		Assert.True(Oido("suena fail"));
		Assert.Equal(1f, Time.timeScale);
		for (int n = 1; n <= 9; n++) {
			CogerNota(n);
			Tecla(KeyCode.Escape);
			Clic("Notas");
			Assert.Equal(Enumerable.Range(1, n).Select(i => "[NOTA " + i + "]"), Motor.Pantalla);
			Clic("NOTA " + n);
			Assert.Equal(new[] { "textura nota" + n + " 400x600 en (200, 0)", "[Volver al menu]" }, Motor.Pantalla);
			Clic("Volver al menu");
			Assert.Contains("[Notas]", Motor.Pantalla);
			Tecla(KeyCode.Escape);
		}
	}

	[Fact]
	public void CogerUnaNota() {
		// A long frame holds several physics steps: the note is taken once.
		Tocar(nivel.puntero, "Nota1");
		Motor.Pulsar(KeyCode.E);
		Fotogramas(1, 0.1f);
		Fotogramas();
		Assert.Equal(1, Item.notasConseguidas);
		// After note 1, Objeto2 is still hidden; after note 2, Objeto2 shows but Objeto3 does not,
		// and the open note holds the time scale at 0.
		Assert.Null(Buscar("Objeto2"));
		Tecla(KeyCode.Escape);
		Coger("Nota2");
		Assert.Null(Buscar("Nota2"));
		Assert.Equal(2, Item.notasConseguidas);
		Assert.True(Oido("suena paper"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("textura nota2 400x600 en (200, 0)", Motor.Pantalla[0]);
		Assert.NotNull(Buscar("Objeto2"));
		Assert.Null(Buscar("Objeto3"));
	}

	[Fact]
	public void CogerUnaLlave() {
		CogerNota(1);
		Coger("Objeto1");
		Assert.Null(Buscar("Objeto1"));
		Assert.True(Oido("suena bling"));
		Assert.True(Item.hasKey);
	}

	[Fact]
	public void LaPuertaSoloAbreConLlaveYUnaVez() {
		Tocar(nivel.jugador, "Puerta");
		Tecla(KeyCode.E);
		// The player, not the pointer, touches the door; Enviar would log anything thrown as
		// "excepción".
		Assert.DoesNotContain(Motor.Informe, l => l.StartsWith("excepción"));
		Tocar(nivel.puntero, "Puerta");
		// The clock reads 0.10 s after the last Tocar, so this 0.01 s frame ends at 0.11, before
		// the step due at 0.12, and the frame holding E runs no physics step.
		Tecla(KeyCode.E, 0.01f);
		Assert.True(Oido("suena noabre"));
		Assert.False(Oido("anima Puerta"));
		for (int n = 1; n <= 2; n++) {
			CogerNota(n);
			Coger("Objeto" + n);
			Motor.Informe.Clear();
			Tocar(nivel.puntero, "Puerta");
			Tecla(KeyCode.E);
			// The first key opens the door once; the second key stays held because the door is
			// already open, and noabre never plays.
			Assert.Equal(n == 1, Oido("anima Puerta") && Oido("suena abrir"));
			Assert.Equal(n == 2, Item.hasKey);
			Assert.False(Oido("suena noabre"));
		}
	}

	[Fact]
	public void ElInterruptorApagaLaSalaDuranteVeinticincoSegundos() {
		Tocar(nivel.puntero, "Interruptor");
		// E while paused does nothing, then or after.
		Tecla(KeyCode.Escape);
		// While paused, deltaTime is 0.02 * 0 = 0, so the clock stands still and no fixed step
		// runs.
		Tecla(KeyCode.E);
		Tecla(KeyCode.Escape);
		Assert.NotNull(Buscar("LuzSala"));
		// Short frames: the first, where E is pressed, holds no physics step.
		Tecla(KeyCode.E, 0.01f);
		Assert.Null(Buscar("LuzSala"));
		Assert.False(Buscar("Pared1").GetComponent<MeshRenderer>().enabled || Buscar("Pared2").GetComponent<MeshRenderer>().enabled);
		Assert.NotNull(Buscar("Llave"));
		// At 24.9 s the room is still dark; the next 0.1 s passes 25 s, the light comes back and
		// Llave goes.
		Fotogramas(1, 24.9f);
		Assert.Null(Buscar("LuzSala"));
		Fotogramas(1, 0.1f);
		Assert.NotNull(Buscar("LuzSala"));
		Assert.True(Buscar("Pared1").GetComponent<MeshRenderer>().enabled && Buscar("Pared2").GetComponent<MeshRenderer>().enabled);
		Assert.Null(Buscar("Llave"));
		// A second press turns the room dark again.
		Tecla(KeyCode.E);
		Assert.Null(Buscar("LuzSala"));
	}

	[Fact]
	public void ElUmbralCierraLaPuertaYCambiaDeSalaUnaVez() {
		Tocar(nivel.puntero, "Umbral");
		Assert.Null(Buscar("PuertaSustituta"));
		Tocar(nivel.jugador, "Umbral");
		// Only the player, not the pointer, trips the threshold.
		Assert.NotNull(Buscar("PuertaSustituta"));
		Assert.True(Oido("suena cerrar"));
		Assert.Null(Buscar("Habitacion1"));
		// Hiding Habitacion1 takes its children out too, as Nota1 shows.
		Assert.Null(Buscar("Nota1"));
		Assert.Null(Buscar("PuertaAbierta"));
		Assert.NotNull(Buscar("Habitacion2"));
		Motor.Separar(nivel.jugador.GetComponent<Collider>(), Buscar("Umbral").GetComponent<Collider>());
		Fotogramas();
		Motor.Informe.Clear();
		Tocar(nivel.jugador, "Umbral");
		// After leaving and stepping in again nothing is logged, so the room change happens once.
		Assert.Empty(Motor.Informe);
	}

	[Fact]
	public void LasLucesSeEnciendenCadaMedioSegundo() {
		Tocar(nivel.jugador, "Umbral");
		Tocar(nivel.jugador, "Luces");
		string[] luces = { "LuzSola", "Luces1", "Luces2", "Luces3", "Luces4" };
		for (int i = 0; i < luces.Length; i++) {
			Assert.NotNull(Buscar(luces[i]));
			if (i < 4) Assert.Null(Buscar(luces[i + 1]));
			// Each 0.5 s frame shows one more light, in order.
			Fotogramas(1, 0.5f);
		}
	}

	[Theory]
	[InlineData(5, false)]
	[InlineData(4, true)]
	public void LaParedNinjaSoloDejaPasarConCincoNotas(int notas, bool solidaDentro) {
		for (int n = 1; n <= notas; n++) CogerNota(n);
		Tocar(nivel.jugador, "Umbral");
		MeshCollider pared = Buscar("ParedNinja").GetComponent<MeshCollider>();
		Tocar(nivel.puntero, "Ninja");
		// With five notes the wall's collider is off while the pointer is on Ninja; with four it
		// stays on; leaving turns it back on in both cases.
		Assert.Equal(solidaDentro, pared.enabled);
		Motor.Separar(nivel.puntero.GetComponent<Collider>(), Buscar("Ninja").GetComponent<Collider>());
		Fotogramas();
		Assert.True(pared.enabled);
	}

	[Fact]
	public void LaBalaSubeTresSegundosOMuereAlChocar() {
		Transform bala = Buscar("Bala").transform;
		Fotogramas(1, 1);
		Assert.Equal(5.1f, bala.position.y, 3);
		// 1 + 1.85 = 2.85 s: still there; 0.2 s more gives 3.05 s, and it is gone.
		Fotogramas(1, 1.85f);
		Assert.NotNull(Buscar("Bala"));
		Fotogramas(1, 0.2f);
		Assert.Null(Buscar("Bala"));
		Cargar();
		// On a fresh level, a hit on a wall removes it at the end of that frame.
		Motor.Chocar(Buscar("Bala").GetComponent<Collider>(), Buscar("Pared1").GetComponent<Collider>());
		Fotogramas();
		Assert.Null(Buscar("Bala"));
	}

	[Fact]
	public void EscapeSobreUnaNotaReanudaYLaSiguientePausaAbreElMenu() {
		Coger("Nota1");
		Tecla(KeyCode.Escape);
		// Escape over an open note only resumes; the menu waits for the next Escape.
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Motor.Pantalla);
		Tecla(KeyCode.Escape);
		Assert.Contains("[Continuar]", Motor.Pantalla);
	}
}
