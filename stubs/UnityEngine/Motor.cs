// Plain stand-in for the Unity engine's player loop, not the real one: the host calls it to
// register and load scenes and to run frames on simulated time (1/60 s a frame). Each frame: Awake
// and Start of the new behaviours, 2D trigger physics, Update, the Invoke calls that are due, then
// the destroys and the scene load asked for during the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Motor {
		public const float duracionFrame = 1f / 60f;
		private static float tiempo;
		public static string escenaActual { get; private set; }

		internal static readonly List<GameObject> objetos = new List<GameObject>();
		internal static readonly List<MonoBehaviour> porIniciar = new List<MonoBehaviour>();
		internal static readonly List<Object> porDestruir = new List<Object>();
		internal static string escenaPendiente;
		private static readonly List<(float hora, MonoBehaviour comportamiento, string metodo)> invocaciones = new List<(float, MonoBehaviour, string)>();
		private static readonly Dictionary<string, Action> escenas = new Dictionary<string, Action>();

		public static void RegistrarEscena(string nombre, Action construir) { escenas[nombre] = construir; }

		//los objetos que no se han destruido: los destruidos salen de la lista al final del frame
		public static IEnumerable<GameObject> Objetos() { return objetos.ToList(); }

		//los comportamientos de los objetos activos, en el orden en que se crearon
		public static List<MonoBehaviour> Comportamientos() {
			return objetos.Where(g => g.activeSelf).SelectMany(g => g.componentes.OfType<MonoBehaviour>()).ToList();
		}

		//deja el mundo vacio, como al abrir el programa
		public static void Reiniciar() {
			foreach (GameObject g in objetos) Marcar(g);
			objetos.Clear();
			porIniciar.Clear();
			porDestruir.Clear();
			invocaciones.Clear();
			escenaPendiente = null;
			escenaActual = null;
			tiempo = 0;
			Application.cerrada = false;
		}

		public static void Esperar(float segundos) {
			for (int i = 0; i < Math.Round(segundos / duracionFrame); i++) EjecutarFrame();
		}

		public static void EjecutarFrame() {
			List<MonoBehaviour> nuevos = porIniciar.Where(b => !b.destruido && b.gameObject.activeSelf).ToList();
			porIniciar.RemoveAll(b => b.destruido || nuevos.Contains(b));
			foreach (MonoBehaviour b in nuevos) Llamar(b, "Awake");
			foreach (MonoBehaviour b in nuevos) {
				b.iniciado = true;
				Llamar(b, "Start");
			}
			Fisica();
			foreach (MonoBehaviour b in Comportamientos()) {
				if (b.iniciado && b.enabled) Llamar(b, "Update");
			}
			tiempo += duracionFrame;
			while (invocaciones.Count > 0) {
				var siguiente = invocaciones.OrderBy(i => i.hora).First();
				if (siguiente.hora > tiempo + duracionFrame / 2) break;
				invocaciones.Remove(siguiente);
				Llamar(siguiente.comportamiento, siguiente.metodo);
			}
			foreach (Object o in porDestruir.ToList()) Marcar(o);
			porDestruir.Clear();
			if (escenaPendiente != null) {
				foreach (GameObject g in objetos) if (!g.conservar) Marcar(g);
				escenaActual = escenaPendiente;
				escenaPendiente = null;
				escenas[escenaActual]();
			}
			objetos.RemoveAll(g => g.destruido);
			invocaciones.RemoveAll(i => i.comportamiento.destruido);
		}

		internal static void Programar(MonoBehaviour b, string metodo, float segundos) {
			invocaciones.Add((tiempo + segundos, b, metodo));
		}

		//el metodo con ese nombre, tambien privado; como en Unity, no pasa nada si no lo tiene
		internal static void Llamar(MonoBehaviour b, string metodo, params object[] argumentos) {
			MethodInfo m = b.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, argumentos, null);
		}

		private static void Marcar(Object o) {
			o.destruido = true;
			if (o is GameObject g) {
				foreach (Component c in g.componentes) c.destruido = true;
			}
		}

		//cada Rigidbody2D mueve su objeto; cada par de cajas que se solapan, al menos una con
		//Rigidbody2D, avisa a los comportamientos de ambas
		private static void Fisica() {
			foreach (GameObject g in Objetos()) {
				Rigidbody2D rb = g.GetComponent<Rigidbody2D>();
				if (rb != null && g.activeSelf) {
					RectTransform r = (RectTransform)g.transform;
					r.anchoredPosition = new Vector2(r.anchoredPosition.x + rb.velocity.x * duracionFrame, r.anchoredPosition.y + rb.velocity.y * duracionFrame);
				}
			}
			List<BoxCollider2D> cajas = Objetos().Select(g => g.GetComponent<BoxCollider2D>()).Where(c => c != null).ToList();
			for (int i = 0; i < cajas.Count; i++) {
				for (int j = i + 1; j < cajas.Count; j++) {
					BoxCollider2D a = cajas[i], b = cajas[j];
					if (Activa(a) && Activa(b) && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null) && Solapan(a, b)) {
						Avisar(a, b);
						Avisar(b, a);
					}
				}
			}
		}

		private static bool Activa(Collider2D c) { return c.enabled && c.gameObject.activeSelf; }

		//los bordes que solo se tocan no cuentan
		private static bool Solapan(BoxCollider2D a, BoxCollider2D b) {
			Vector2 pa = ((RectTransform)a.transform).anchoredPosition, pb = ((RectTransform)b.transform).anchoredPosition;
			return Math.Abs(pa.x - pb.x) < (a.size.x + b.size.x) / 2 && Math.Abs(pa.y - pb.y) < (a.size.y + b.size.y) / 2;
		}

		private static void Avisar(Collider2D destino, Collider2D otro) {
			foreach (MonoBehaviour m in destino.gameObject.componentes.OfType<MonoBehaviour>().ToList()) {
				Llamar(m, "OnTriggerStay2D", otro);
			}
		}
	}
}
