// Plain stand-in for the Unity engine, not the real one: the object model that the game's scripts
// and the host in example/ use (objects, components, behaviours, transforms). No rendering.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		//se marca al final del frame en que se pidio Destroy; desde entonces el objeto vale null
		internal bool destruido;

		public virtual string name { get; set; }

		public static void Destroy(Object obj) { Motor.porDestruir.Add(obj); }

		public static void DontDestroyOnLoad(Object obj) {
			(obj as GameObject ?? ((Component)obj).gameObject).conservar = true;
		}

		//copia el GameObject del original, con una copia propia de cada componente
		public static T Instantiate<T>(T original) where T : Object {
			GameObject origen = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copia = new GameObject(origen.name + "(Clone)");
			copia.tag = origen.tag;
			copia.SetActive(origen.activeSelf);
			foreach (Component c in origen.componentes) {
				copia.Agregar((Component)c.MemberwiseClone());
			}
			if (original is GameObject) return (T)(Object)copia;
			return (T)(Object)copia.componentes[origen.componentes.IndexOf((Component)(Object)original)];
		}

		private static bool EsNulo(Object o) { return o is null || o.destruido; }

		public static bool operator ==(Object a, Object b) {
			return EsNulo(a) ? EsNulo(b) : !EsNulo(b) && ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object {
		internal readonly List<Component> componentes = new List<Component>();
		internal bool conservar;
		private bool activo = true;
		public string tag = "Untagged";

		public GameObject(string name) {
			this.name = name;
			Agregar(new Transform());
			Motor.objetos.Add(this);
		}

		public Transform transform { get { return (Transform)componentes[0]; } }
		public bool activeSelf { get { return activo; } }

		public void SetActive(bool valor) { activo = valor; }

		public T GetComponent<T>() {
			foreach (Component c in componentes) {
				if (c is T t) return t;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			Agregar(c);
			return c;
		}

		//un Transform nuevo (un RectTransform) sustituye al que el objeto ya tiene
		internal void Agregar(Component c) {
			c.gameObject = this;
			if (c is Transform && componentes.Count > 0) {
				componentes[0] = c;
			} else {
				componentes.Add(c);
			}
			if (c is MonoBehaviour m) Motor.porIniciar.Add(m);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool iniciado;

		public void Invoke(string methodName, float time) { Motor.Programar(this, methodName, time); }
	}

	public class Transform : Component {
		public Transform parent { get; private set; }
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localPosition;

		public void SetParent(Transform p) { parent = p; }
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}
}
