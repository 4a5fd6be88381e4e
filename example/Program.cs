// The engine's host part, which Unity does in the real game: registers the two scenes, built here
// in code with their fields wired as the scripts expect, loads EscenaInicio, takes typed commands
// (button presses, swipes, Escape, waiting) and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Runs the game in a console on Motor's simulated frames. Iniciar wipes the world, registers two
/// builders that create each scene's objects and wire the scripts' fields, then loads EscenaInicio,
/// and Jugar feeds Ejecutar one line at a time. Each understood command becomes a key press, a
/// drag, a wait or a public method call, followed by 3 s of frames. Pantalla then prints a status
/// line, plus a 5x5 grid when pieces exist. The builders fill the shared ocultos list with the
/// objects they make inactive, and Pantalla lists whichever of those are active.
/// </summary>
public static class Programa {

	//lado del tablero en pixeles; cada celda es un quinto
	private const float lado = 500;
	private const string uso = "uso: <Componente> <metodo> | mover <Ficha> <arriba|abajo|izquierda|derecha> | escape | esperar <segundos>";
	/// <summary>
	/// Each offset is one cell, lado / 5 = 100 pixels, and positive y is up.
	/// </summary>
	private static readonly Dictionary<string, Vector2> direcciones = new Dictionary<string, Vector2> {
		{ "arriba", new Vector2(0, 100) }, { "abajo", new Vector2(0, -100) }, { "izquierda", new Vector2(-100, 0) }, { "derecha", new Vector2(100, 0) }
	};
	/// <summary>
	/// Pantalla looks up every Ficha's object name here, so any other name throws
	/// KeyNotFoundException.
	/// </summary>
	private static readonly Dictionary<string, char> letras = new Dictionary<string, char> {
		{ "FichaRoja", 'R' }, { "FichaAmarilla", 'A' }, { "FichaAzul", 'Z' }, { "FichaVerde", 'V' }, { "FichaNaranja", 'N' }, { "FichaVioleta", 'I' }
	};
	//los objetos de la escena que empiezan ocultos
	private static readonly List<GameObject> ocultos = new List<GameObject>();

	public static void Main() { Jugar(Console.In, Console.Out); }

	public static void Jugar(TextReader entrada, TextWriter salida) {
		Iniciar();
		salida.WriteLine(Pantalla());
		string linea;
		// Application.cerrada is checked before each read, so lines after a quit are never read.
		while (!Application.cerrada && (linea = entrada.ReadLine()) != null) {
			salida.WriteLine(Ejecutar(linea) ? Pantalla() : uso);
		}
	}

	public static void Iniciar() {
		Motor.Reiniciar();
		Motor.RegistrarEscena("EscenaInicio", EscenaInicio);
		Motor.RegistrarEscena("EscenaJuego", EscenaJuego);
		// LoadScene only records the name. The first of the 180 frames (3 s at 1/60 s) builds the
		// scene at its end, and the next frame runs Awake and Start of its behaviours.
		SceneManager.LoadScene("EscenaInicio");
		Motor.Esperar(3);
	}

	//una orden; despues corren 3 s de frames. Devuelve false si no la entiende, y entonces no cambia nada
	public static bool Ejecutar(string linea) {
		string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 1 && p[0] == "escape") {
			// The key is held for exactly one frame, so a GetKey poll sees it in one Update only.
			Input.FijarTecla(KeyCode.Escape, true);
			Motor.EjecutarFrame();
			Input.FijarTecla(KeyCode.Escape, false);
		} else if (p.Length == 2 && p[0] == "esperar" && float.TryParse(p[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos) && segundos >= 0) {
			Motor.Esperar(segundos);
		} else if (p.Length == 3 && p[0] == "mover" && direcciones.TryGetValue(p[2], out Vector2 d) && Buscar(p[1])?.GetComponent<Ficha>() is Ficha ficha) {
			Deslizar(ficha, d.x, d.y);
		} else if (p.Length == 2 && Motor.Comportamientos().FirstOrDefault(c => c.GetType().Name == p[0]) is MonoBehaviour boton
			&& boton.GetType().GetMethod(p[1], BindingFlags.Public | BindingFlags.Instance, Type.EmptyTypes) is MethodInfo metodo) {
			// Only behaviours of active objects are searched, first match in creation order wins,
			// and only public parameterless instance methods match. Behaviours on hidden panels
			// and methods taking arguments are therefore rejected.
			metodo.Invoke(boton, null);
		} else {
			return false;
		}
		Motor.Esperar(3);
		return true;
	}

	//un deslizamiento como lo entrega el EventSystem: solo si la imagen recibe rayos, OnDrag con el
	//puntero en la ficha, el puntero movido para el frame siguiente y OnEndDrag
	public static void Deslizar(Ficha ficha, float dx, float dy) {
		// Without a raycast target no drag event is sent, though Ejecutar still runs its 3 s
		// afterwards.
		if (!ficha.GetComponent<Image>().raycastTarget) return;
		Vector2 p = ficha.GetComponent<RectTransform>().anchoredPosition;
		// For a piece at (450, 450), 'izquierda' puts the pointer there for OnDrag and at (350,
		// 450) for the one frame before OnEndDrag.
		Input.FijarPuntero(new Vector3(p.x, p.y, 0));
		ficha.OnDrag(new PointerEventData());
		Input.FijarPuntero(new Vector3(p.x + dx, p.y + dy, 0));
		Motor.EjecutarFrame();
		ficha.OnEndDrag(new PointerEventData());
	}

	/// <summary>
	/// Includes inactive objects, and returns null when no name matches.
	/// </summary>
	public static GameObject Buscar(string nombre) { return Motor.Objetos().FirstOrDefault(g => g.name == nombre); }

	public static string Pantalla() {
		GameObject texto = Buscar("TextLevel"), musica = Buscar("Musica");
		// The overloaded == makes destroyed objects count as null, so they are skipped.
		List<string> paneles = ocultos.Where(g => g != null && g.activeSelf).Select(g => g.name).ToList();
		StringBuilder s = new StringBuilder("escena: " + Motor.escenaActual
			+ " | nivel: " + (texto == null ? "-" : texto.GetComponent<Text>().text)
			+ " | paneles: " + (paneles.Count == 0 ? "-" : string.Join(" ", paneles))
			+ " | musica: " + (musica != null && musica.GetComponent<AudioSource>().isPlaying ? "si" : "no"));
		List<Ficha> fichas = Motor.Comportamientos().OfType<Ficha>().ToList();
		if (fichas.Count == 0) return s.ToString();
		char[,] tablero = new char[5, 5];
		foreach (Ficha f in fichas) {
			Vector2 pos = f.GetComponent<RectTransform>().anchoredPosition;
			// Cells are 100 pixels, so (150, 420) gives fila 4, columna 1. Floor maps -0.5 to -1,
			// which is then dropped, where a cast would give 0 and count it.
			int fila = (int)Math.Floor(pos.y / (lado / 5)), columna = (int)Math.Floor(pos.x / (lado / 5));
			if (fila >= 0 && fila < 5 && columna >= 0 && columna < 5) tablero[fila, columna] = letras[f.name];
		}
		// The highest row is printed first. Cells never written hold '\0' and print as '.'.
		for (int fila = 4; fila >= 0; fila--) {
			s.Append('\n').Append(string.Join(" ", Enumerable.Range(0, 5).Select(c => tablero[fila, c] == 0 ? '.' : tablero[fila, c])));
		}
		return s.ToString();
	}

	private static void EscenaInicio() {
		ocultos.Clear();
		GameObject musica = new GameObject("Musica");
		musica.AddComponent<AudioSource>();
		musica.AddComponent<MusicaFondo>();
		botonMusica boton = new GameObject("botonMusica").AddComponent<botonMusica>();
		boton.botonMusicaON = Oculto("botonMusicaON");
		boton.botonMusicaOFF = Oculto("botonMusicaOFF");
		new GameObject("Botones").AddComponent<Botones>().PanelInformativoReset = Oculto("PanelInformativoReset");
	}

	private static void EscenaJuego() {
		ocultos.Clear();
		GameObject objetoTablero = new GameObject("Tablero");
		RectTransform rectTablero = objetoTablero.AddComponent<RectTransform>();
		// SetParent only records the parent, so children keep board coordinates from 0 to 500.
		rectTablero.sizeDelta = new Vector2(lado, lado);
		Tablero tablero = objetoTablero.AddComponent<Tablero>();
		tablero.celdaCopy = Hijo("celdaCopy", rectTablero).gameObject.AddComponent<Celda>();
		tablero.MusicaOk = Hijo("MusicaOk", rectTablero).gameObject.AddComponent<AudioSource>();
		tablero.MusicaGameOver = Hijo("MusicaGameOver", rectTablero).gameObject.AddComponent<AudioSource>();
		tablero.MusicaFicha = Hijo("MusicaFicha", rectTablero).gameObject.AddComponent<AudioSource>();
		tablero.FichaRoja = NuevaFicha("FichaRoja", rectTablero);
		tablero.FichaAmarilla = NuevaFicha("FichaAmarilla", rectTablero);
		tablero.FichaAzul = NuevaFicha("FichaAzul", rectTablero);
		tablero.FichaVerde = NuevaFicha("FichaVerde", rectTablero);
		tablero.FichaNaranja = NuevaFicha("FichaNaranja", rectTablero);
		tablero.FichaVioleta = NuevaFicha("FichaVioleta", rectTablero);
		// Play schedules this method on each behaviour of FichaRoja's object, so Ganar is called
		// one simulated second after Play.
		Animation animacion = tablero.FichaRoja.gameObject.AddComponent<Animation>();
		animacion.metodoEvento = "Ganar";
		animacion.duracion = 1;
		tablero.GOGana = Oculto("GOGana");
		tablero.GOPierde = Oculto("GOPierde");
		tablero.GOFinal = Oculto("GOFinal");
		tablero.TextLevel = new GameObject("TextLevel").AddComponent<Text>();
		//los cuatro bordes, fuera del tablero y tocando sus lados
		Limite(-lado / 10, lado / 2, lado / 5, lado);
		Limite(lado + lado / 10, lado / 2, lado / 5, lado);
		Limite(lado / 2, -lado / 10, lado, lado / 5);
		Limite(lado / 2, lado + lado / 10, lado, lado / 5);
		AnimacionAyuda ayuda = new GameObject("AnimacionAyuda").AddComponent<AnimacionAyuda>();
		ayuda.FondoNegro = Oculto("FondoNegro");
		ayuda.FondoNegroRecuadroCentro = Oculto("FondoNegroRecuadroCentro");
		ayuda.FichaRojaAyuda = Oculto("FichaRojaAyuda");
		ayuda.Mano1 = Oculto("Mano1");
		ayuda.Mano2 = Oculto("Mano2");
		ayuda.Mano3 = Oculto("Mano3");
		ayuda.Mano4 = Oculto("Mano4");
		ayuda.FichaAzul = tablero.FichaAzul;
		ayuda.FichaRoja = tablero.FichaRoja;
		new GameObject("Botones").AddComponent<Botones>();
		new GameObject("BotonSalirJuego").AddComponent<BotonSalirJuego>();
		new GameObject("Publicidad").AddComponent<IntertitialPubli>().publicidadAdmob = new GameObject("Admob").AddComponent<intertitialAdmob>();
	}

	private static GameObject Oculto(string nombre) {
		GameObject g = new GameObject(nombre);
		// Made inactive, so its behaviours stay out of Comportamientos until a script activates
		// it.
		g.SetActive(false);
		ocultos.Add(g);
		return g;
	}

	private static RectTransform Hijo(string nombre, RectTransform padre) {
		RectTransform r = new GameObject(nombre).AddComponent<RectTransform>();
		r.SetParent(padre);
		return r;
	}

	private static Ficha NuevaFicha(string nombre, RectTransform tablero) {
		GameObject g = Hijo(nombre, tablero).gameObject;
		// The Image serves Deslizar. The Rigidbody2D lets Motor move the piece by velocity and
		// pair its box with the walls, which have no Rigidbody2D.
		g.AddComponent<Image>();
		g.AddComponent<BoxCollider2D>();
		g.AddComponent<Rigidbody2D>();
		g.AddComponent<AudioSource>();
		return g.AddComponent<Ficha>();
	}

	private static void Limite(float x, float y, float ancho, float alto) {
		GameObject g = new GameObject("limite");
		g.tag = "limite";
		g.AddComponent<RectTransform>().anchoredPosition = new Vector2(x, y);
		g.AddComponent<BoxCollider2D>().size = new Vector2(ancho, alto);
	}
}
