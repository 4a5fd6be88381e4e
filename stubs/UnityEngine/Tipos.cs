// Plain stand-in for the Unity engine, not the real one: the value types, components and static
// services that the game's scripts call. No rendering and no sound output: an AudioSource only
// records whether it plays.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public Rect(float x, float y, float width, float height) { }
	}

	public static class Mathf {
		public static float Abs(float f) { return System.Math.Abs(f); }
	}

	public static class Random {
		private static readonly System.Random generador = new System.Random();

		//el limite superior queda fuera
		public static int Range(int min, int max) { return generador.Next(min, max); }
	}

	public enum KeyCode {
		Escape = 27
	}

	//el estado de las teclas y del puntero lo pone el anfitrion
	public static class Input {
		private static readonly HashSet<KeyCode> pulsadas = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; private set; }

		public static bool GetKey(KeyCode key) { return pulsadas.Contains(key); }

		public static void FijarTecla(KeyCode key, bool pulsada) {
			if (pulsada) pulsadas.Add(key); else pulsadas.Remove(key);
		}

		public static void FijarPuntero(Vector3 posicion) { mousePosition = posicion; }
	}

	public static class Application {
		public static int targetFrameRate;
		//el anfitrion deja de ejecutar frames cuando es true
		public static bool cerrada { get; internal set; }

		public static void Quit() { cerrada = true; }
	}

	public static class Screen {
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public class Texture2D : Object {
		public Texture2D(int width, int height) { }

		//no hay nada dibujado que leer: sin renderizado la textura queda en blanco
		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}

	//se guardan en PlayerPrefs.txt, en la carpeta de trabajo, para que el progreso siga al reiniciar
	public static class PlayerPrefs {
		private const string archivo = "PlayerPrefs.txt";
		private static Dictionary<string, int> valores;

		private static Dictionary<string, int> Valores() {
			if (valores == null) {
				valores = File.Exists(archivo)
					? File.ReadAllLines(archivo).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
			return valores;
		}

		public static int GetInt(string key) { return Valores().TryGetValue(key, out int v) ? v : 0; }

		public static void SetInt(string key, int value) {
			Valores()[key] = value;
			Guardar();
		}

		public static void DeleteAll() {
			Valores().Clear();
			Guardar();
		}

		private static void Guardar() { File.WriteAllLines(archivo, valores.Select(p => p.Key + "=" + p.Value)); }
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }
	}

	//el anfitrion pone el metodo que el evento del clip llama al acabar y la duracion del clip
	public class Animation : Behaviour {
		public string metodoEvento;
		public float duracion;

		public void Play() {
			foreach (MonoBehaviour m in gameObject.componentes.OfType<MonoBehaviour>()) {
				Motor.Programar(m, metodoEvento, duracion);
			}
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Collider2D : Behaviour {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size;
	}
}
