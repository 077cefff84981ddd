// Stand-in for the Unity engine (Unity 4's UnityEngine), not the engine: no rendering and no
// geometry, only the members that src/, MouseLook, the example and the tests call. The host (Motor)
// runs frames, says which colliders overlap or hit, presses keys, moves the mouse, clicks buttons,
// and reads back, a line each, what a player would see or hear (Informe) and what OnGUI drew
// (Pantalla).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum KeyCode { E, Escape }

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	}

	public struct Rect {
		public float x, y;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; }
	}

	public class Object {
		public string name;

		/// <summary>The object, children and all, leaves the scene at the end of the frame.</summary>
		public static void Destroy(GameObject obj) {
			Motor.porDestruir.Add(obj);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool destruido;
		internal readonly List<Component> componentes = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Motor.escena.Add(this);
		}

		/// <summary>Takes part in a frame: it and all its parents are active and not destroyed.</summary>
		public bool activeInHierarchy => activeSelf && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public static GameObject Find(string name) => Motor.escena.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

		public T AddComponent<T>() where T : Component, new() {
			T componente = new T { gameObject = this };
			componentes.Add(componente);
			return componente;
		}

		public T GetComponent<T>() where T : Component => componentes.OfType<T>().FirstOrDefault();

		public T GetComponentInChildren<T>() where T : Component =>
			GetComponent<T>() ?? transform.hijos.Select(h => h.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

		public bool CompareTag(string tag) => this.tag == tag;

		public void SetActive(bool value) {
			if (value != activeSelf && !destruido) Motor.Informe.Add((value ? "muestra " : "oculta ") + name);
			activeSelf = value;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() where T : Component => gameObject.GetComponentInChildren<T>();
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();

		public Transform parent {
			get => padre;
			set { padre?.hijos.Remove(this); padre = value; padre?.hijos.Add(this); }
		}

		/// <summary>Moves along the object's own axes: v turned as Unity turns, about z, then x, then y.</summary>
		public void Translate(Vector3 v) {
			double g = Math.PI / 180, x = eulerAngles.x * g, y = eulerAngles.y * g, z = eulerAngles.z * g;
			double x1 = v.x * Math.Cos(z) - v.y * Math.Sin(z), y1 = v.x * Math.Sin(z) + v.y * Math.Cos(z);
			double y2 = y1 * Math.Cos(x) - v.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + v.z * Math.Cos(x);
			position = position + new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
		}

		public void Rotate(float xAngle, float yAngle, float zAngle) {
			eulerAngles = eulerAngles + new Vector3(xAngle, yAngle, zAngle);
		}
	}

	// Unity's Collider and MeshRenderer are Components with their own enabled; here they share Behaviour's.
	public class Behaviour : Component {
		bool activo = true;

		public bool enabled {
			get => activo;
			set {
				if (value != activo) Motor.Informe.Add((value ? "activa " : "desactiva ") + GetType().Name + " de " + gameObject.name);
				activo = value;
			}
		}
	}

	public class Collider : Behaviour { }
	public class MeshCollider : Collider { }
	public class MeshRenderer : Behaviour { }
	public class Collision { }

	public class AudioSource : Behaviour {
		public void Play() => Motor.Informe.Add("suena " + gameObject.name);
	}

	public class Animation : Behaviour {
		public void Play() => Motor.Informe.Add("anima " + gameObject.name);
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;

		public void Invoke(string methodName, float time) {
			Motor.invocaciones.Add((this, methodName, Motor.tiempo + time));
		}

		/// <summary>A message reaches a method of that name, private too, only in its own form; Unity
		/// logs what it throws and goes on.</summary>
		internal void Enviar(string mensaje, object arg = null) {
			Type[] tipos = arg == null ? Type.EmptyTypes : new[] { arg is Collider ? typeof(Collider) : arg.GetType() };
			MethodInfo metodo = GetType().GetMethod(mensaje, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.ExactBinding, null, tipos, null);
			try {
				metodo?.Invoke(this, arg == null ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Motor.Informe.Add("excepción en " + GetType().Name + "." + mensaje + ": " + e.InnerException.Message);
			}
		}
	}

	public static class Time {
		public static float deltaTime, timeScale = 1;
	}

	public static class Screen {
		public static int width = 800, height = 600;
		public static bool lockCursor;
	}

	public static class Application {
		public static void Quit() {
			Motor.Informe.Add("Application.Quit");
			Motor.terminado = true;
		}
	}

	public static class Input {
		public static bool GetKeyDown(KeyCode key) => Motor.teclas.Contains(key);
		public static float GetAxis(string axisName) => axisName == "Mouse X" ? Motor.raton.x : axisName == "Mouse Y" ? Motor.raton.y : 0;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUISkin { }

	public static class GUI {
		public static GUISkin skin;
		static readonly Stack<Rect> grupos = new Stack<Rect>();

		public static void BeginGroup(Rect position, Texture image = null) {
			grupos.Push(position);
			if (image != null) Motor.Pantalla.Add("textura " + image.name + " " + image.width + "x" + image.height + " en (" + grupos.Sum(g => g.x) + ", " + grupos.Sum(g => g.y) + ")");
		}

		public static void EndGroup() => grupos.Pop();

		public static void Label(Rect position, string text) => Motor.Pantalla.Add(text);

		public static bool Button(Rect position, string text) {
			Motor.Pantalla.Add("[" + text + "]");
			if (text != Motor.clic) return false;
			Motor.clic = null;
			return true;
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (Motor.arrastre != null) value = Math.Clamp(Motor.arrastre.Value, leftValue, rightValue);
			Motor.Pantalla.Add("deslizador " + value);
			return value;
		}
	}

	/// <summary>The host: the engine's part, played by the example and the tests.</summary>
	public static class Motor {
		class Contacto { public Collider a, b; public bool dentro, fin; }

		internal static readonly List<GameObject> escena = new List<GameObject>(), porDestruir = new List<GameObject>();
		internal static readonly List<(MonoBehaviour comportamiento, string metodo, float cuando)> invocaciones = new List<(MonoBehaviour, string, float)>();
		static readonly List<Contacto> contactos = new List<Contacto>();
		static readonly List<(Collider, Collider)> choques = new List<(Collider, Collider)>();
		internal static readonly HashSet<KeyCode> teclas = new HashSet<KeyCode>();
		internal static Vector3 raton;
		internal static string clic;
		internal static float? arrastre;
		internal static float tiempo, fisica;
		public static bool terminado;
		public static readonly List<string> Informe = new List<string>(), Pantalla = new List<string>();

		/// <summary>Empties the scene and sets the engine as it is before a scene loads.</summary>
		public static void Reiniciar() {
			foreach (var lista in new System.Collections.IList[] { escena, porDestruir, invocaciones, contactos, choques, Informe, Pantalla }) lista.Clear();
			Soltar();
			tiempo = fisica = Time.deltaTime = 0;
			Time.timeScale = 1;
			terminado = Screen.lockCursor = false;
			GUI.skin = null;
		}

		public static void Pulsar(KeyCode tecla) => teclas.Add(tecla);
		public static void MoverRaton(float dx, float dy) => raton = new Vector3(dx, dy, 0);
		public static void Clic(string boton) => clic = boton;
		public static void Arrastrar(float valor) => arrastre = valor;
		public static void Chocar(Collider a, Collider b) => choques.Add((a, b));

		/// <summary>The two colliders start to overlap.</summary>
		public static void Tocar(Collider a, Collider b) {
			if (!contactos.Any(c => c.a == a && c.b == b || c.a == b && c.b == a)) contactos.Add(new Contacto { a = a, b = b });
		}

		/// <summary>The two colliders stop overlapping.</summary>
		public static void Separar(Collider a, Collider b) {
			foreach (Contacto c in contactos.Where(c => c.a == a && c.b == b || c.a == b && c.b == a)) c.fin = true;
		}

		/// <summary>One frame of the given length: Start, the fixed steps due (FixedUpdate, then physics; one
		/// each 0.02 s of game time, so none or several a frame), Update, the Invoke calls due, OnGUI,
		/// then what was destroyed leaves the scene. What the host pressed or clicked lasts this frame.</summary>
		public static void Fotograma(float segundos) {
			Time.deltaTime = segundos * Time.timeScale;
			tiempo += Time.deltaTime;
			ATodos("Start");
			for (; fisica + 0.02f <= tiempo + 1e-4f; fisica += 0.02f) {
				ATodos("FixedUpdate");
				Fisica();
			}
			ATodos("Update");
			foreach (var i in invocaciones.Where(i => i.cuando <= tiempo + 1e-4f).ToList()) {
				invocaciones.Remove(i);
				if (!i.comportamiento.gameObject.destruido) i.comportamiento.Enviar(i.metodo);
			}
			Pantalla.Clear();
			ATodos("OnGUI");
			Soltar();
			foreach (GameObject o in porDestruir.ToList()) {
				if (!o.destruido) Informe.Add("destruye " + o.name);
				Quitar(o);
			}
			porDestruir.Clear();
		}

		static void Soltar() {
			teclas.Clear();
			raton = default;
			clic = null;
			arrastre = null;
		}

		// Start goes once to each enabled behaviour that takes part; the other messages, to those started.
		static void ATodos(string mensaje) {
			foreach (MonoBehaviour b in escena.ToList().SelectMany(o => o.componentes.OfType<MonoBehaviour>()).ToList()) {
				if (b.enabled && b.gameObject.activeInHierarchy && b.iniciado == (mensaje != "Start")) {
					b.iniciado = true;
					b.Enviar(mensaje);
				}
			}
		}

		static void Fisica() {
			foreach (Contacto c in contactos.ToList()) {
				if (c.a.gameObject.destruido || c.b.gameObject.destruido) contactos.Remove(c);
				else if (c.a.gameObject.activeInHierarchy && c.b.gameObject.activeInHierarchy) {
					if (c.fin) contactos.Remove(c);
					if (!c.fin || c.dentro) Mensaje(c.fin ? "OnTriggerExit" : c.dentro ? "OnTriggerStay" : "OnTriggerEnter", c.a, c.b, c.b, c.a);
					c.dentro = true;
				}
			}
			foreach ((Collider a, Collider b) in choques.Where(c => !c.Item1.gameObject.destruido && !c.Item2.gameObject.destruido)) Mensaje("OnCollisionEnter", a, b, new Collision(), new Collision());
			choques.Clear();
		}

		static void Mensaje(string mensaje, Collider a, Collider b, object paraA, object paraB) {
			foreach (MonoBehaviour m in a.gameObject.componentes.OfType<MonoBehaviour>().ToList()) m.Enviar(mensaje, paraA);
			foreach (MonoBehaviour m in b.gameObject.componentes.OfType<MonoBehaviour>().ToList()) m.Enviar(mensaje, paraB);
		}

		static void Quitar(GameObject o) {
			o.destruido = true;
			escena.Remove(o);
			foreach (Transform h in o.transform.hijos) Quitar(h.gameObject);
		}
	}
}
