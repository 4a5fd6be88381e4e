/*
 * Drives the game end to end through Programa. Each test starts on a fresh EscenaInicio with no
 * saved progress and issues the text commands a player would. It then compares Pantalla's text, or
 * checks the saved level, the sounds or captured console output. Levels are chosen by saving
 * "nivel" before pressing Play, and the screen shows that value plus one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

//cada trabajo del juego, por las escenas y las ordenes de example/
public class TrabajosTests {

	private const string inicio = "escena: EscenaInicio | nivel: - | paneles: botonMusicaON | musica: si";
	/// <summary>
	/// Level 1 as printed, top row first: R sits at fila 4, columna 4, and A sits in the same row
	/// at columna 0.
	/// </summary>
	private const string nivel1 = "escena: EscenaJuego | nivel: 1 | paneles: - | musica: si\nA . . . R\n. . . N .\n. Z . . .\n. . V . .\n. . . . .";
	/// <summary>
	/// Traced as (fila, columna) on nivel1: R slides left and stops beside A at (4,1), down until Z
	/// at (3,1), right until N at (3,2), then down until V at (2,2), the centre.
	/// </summary>
	private static readonly string[] ganarNivel1 = { "mover FichaRoja izquierda", "mover FichaRoja abajo", "mover FichaRoja derecha", "mover FichaRoja abajo" };
	private static readonly string[] ganarUltimo = {
		"mover FichaAzul abajo", "mover FichaVerde abajo", "mover FichaAzul derecha", "mover FichaAmarilla arriba",
		"mover FichaAmarilla derecha", "mover FichaAzul arriba", "mover FichaRoja izquierda", "mover FichaAzul abajo",
		"mover FichaNaranja abajo", "mover FichaAzul izquierda", "mover FichaRoja arriba", "mover FichaRoja izquierda"
	};

	public TrabajosTests() {
		// PlayerPrefs is kept in a file, so it is wiped before each test.
		PlayerPrefs.DeleteAll();
		Programa.Iniciar();
	}

	private static string Pantalla { get { return Programa.Pantalla(); } }

	private static void Hacer(params string[] ordenes) {
		foreach (string orden in ordenes) Assert.True(Programa.Ejecutar(orden), orden);
	}

	private static void Jugar(int nivel, string[] movimientos) {
		// Saved before Play because Play loads the saved level, and 2 is shown as nivel 3 at 742.
		PlayerPrefs.SetInt("nivel", nivel);
		Hacer("Botones BotonPlay");
		Hacer(movimientos);
	}

	private static bool Suena(string objeto) { return Programa.Buscar(objeto).GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void PantallaDeInicioPoneLaMusica() {
		Assert.Equal(inicio, Pantalla);
	}

	[Fact]
	public void BotonMusicaParaYVuelveYLaEleccionSigueAlRecargar() {
		try {
			Hacer("botonMusica desactivarMusica");
			Assert.EndsWith("musica: no", Pantalla);
			Hacer("botonMusica activarMusica");
			Assert.EndsWith("musica: si", Pantalla);
			// Going to the game and back rebuilds EscenaInicio, and the music choice survives it.
			Hacer("botonMusica desactivarMusica", "Botones BotonPlay", "Botones BotonHome");
			Assert.Equal("escena: EscenaInicio | nivel: - | paneles: botonMusicaOFF | musica: no", Pantalla);
		} finally {
			Hacer("botonMusica activarMusica");
		}
	}

	[Fact]
	public void JugarCargaElNivelGuardadoConSusFichas() {
		PlayerPrefs.SetInt("nivel", 2);
		Hacer("Botones BotonPlay");
		Assert.Equal("escena: EscenaJuego | nivel: 3 | paneles: - | musica: si\n. . . . R\nA . . V .\n. . . . .\n. Z . . N\n. . . . .", Pantalla);
		Assert.Equal(25, Tablero.matrizCelda.Cast<Celda>().Distinct().Count());
	}

	[Fact]
	public void LaFichaParaAntesDeLaPrimeraQueEncuentraYNadaMasLaMueve() {
		Hacer("Botones BotonPlay", "mover FichaRoja izquierda");
		string movida = "escena: EscenaJuego | nivel: 1 | paneles: - | musica: si\nA R . . .\n. . . N .\n. Z . . .\n. . V . .\n. . . . .";
		Assert.Equal(movida, Pantalla);
		Assert.True(Suena("FichaRoja"));
		Hacer("mover FichaRoja izquierda");
		Assert.Equal(movida, Pantalla);
		// A 30 by 20 drag, smaller than a cell on both axes, is sent directly and leaves the board
		// unchanged.
		Programa.Deslizar(Programa.Buscar("FichaRoja").GetComponent<Ficha>(), 30, 20);
		Motor.Esperar(3);
		Assert.Equal(movida, Pantalla);
		Hacer("mover FichaAzul arriba");
		// Z climbs from (2,1) to (3,1) and stops below R at (4,1).
		Assert.EndsWith("\nA R . . .\n. Z . N .\n. . . . .\n. . V . .\n. . . . .", Pantalla);
	}

	[Fact]
	public void LaFichaQueSaleDelTableroPierde() {
		Hacer("Botones BotonPlay", "mover FichaRoja derecha");
		// R leaves past the right wall. No grid is printed, the GOPierde panel shows and the cell
		// matrix is set to null.
		Assert.Equal("escena: EscenaJuego | nivel: 1 | paneles: GOPierde | musica: si", Pantalla);
		Assert.True(Suena("MusicaGameOver"));
		Assert.Null(Tablero.matrizCelda);
	}

	[Fact]
	public void LaRojaEnElCentroGanaYEnElUltimoNivelMuestraElFinal() {
		Jugar(0, ganarNivel1);
		Assert.Equal("escena: EscenaJuego | nivel: 1 | paneles: GOGana | musica: si", Pantalla);
		Assert.True(Suena("MusicaOk"));
		Jugar(39, ganarUltimo);
		// After the level stored as 39, winning shows END and GOFinal instead of GOGana.
		Assert.Equal("escena: EscenaJuego | nivel: END | paneles: GOFinal | musica: si", Pantalla);
	}

	[Fact]
	public void ContinuarTrasGanarGuardaElSiguienteYSeQuedaEnElUltimo() {
		Jugar(0, ganarNivel1);
		// Continuing after the win saves the next index, 1, and opens level 2.
		Hacer("Botones BotonContinuarGana");
		Assert.StartsWith("escena: EscenaJuego | nivel: 2 | paneles: - |", Pantalla);
		Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
		Jugar(39, ganarUltimo);
		// At the last level the saved index stays 39 and the level shows END.
		Hacer("Botones BotonContinuarGana");
		Assert.StartsWith("escena: EscenaJuego | nivel: END | paneles: - |", Pantalla);
		Assert.Equal(39, PlayerPrefs.GetInt("nivel"));
	}

	[Fact]
	public void SiguienteYAnteriorGuardanElNivelYNoBajanDelPrimero() {
		Hacer("Botones BotonPlay", "Botones BotonNext");
		Assert.StartsWith("escena: EscenaJuego | nivel: 2 |", Pantalla);
		Assert.Equal(1, PlayerPrefs.GetInt("nivel"));
		Hacer("Botones BotonBack");
		Assert.Equal(nivel1, Pantalla);
		Hacer("Botones BotonBack");
		Assert.Equal(nivel1, Pantalla);
		Assert.Equal(0, PlayerPrefs.GetInt("nivel"));
	}

	[Fact]
	public void ReintentarVuelveAlMismoNivel() {
		Hacer("Botones BotonPlay", "mover FichaRoja izquierda", "Botones BotonRetry");
		Assert.Equal(nivel1, Pantalla);
		Hacer("mover FichaRoja derecha", "Botones BotonRetryPierde");
		Assert.Equal(nivel1, Pantalla);
	}

	[Fact]
	public void InicioYEscapeQuitanLaMusicaYVuelvenAlInicio() {
		foreach (string salir in new[] { "Botones BotonHome", "escape" }) {
			Hacer("Botones BotonPlay", salir);
			Assert.Equal(inicio, Pantalla);
			Assert.Single(Motor.Objetos(), g => g.name == "Musica");
		}
	}

	[Fact]
	public void ElTutorialJuegaSoloHastaGanarYVuelveAlInicio() {
		string tablero = "\nZ . . . .\n. V . . .\n. . . N .\n. . . . R\nA . . . .";
		Hacer("Botones BotonJuegoAyuda");
		Assert.Equal("escena: EscenaJuego | nivel: 4 | paneles: FondoNegroRecuadroCentro FichaRojaAyuda | musica: si" + tablero, Pantalla);
		Hacer("mover FichaRoja izquierda");
		Assert.EndsWith(tablero, Pantalla);
		// 30 s of frames let the tutorial finish its own moves and win.
		Hacer("esperar 30");
		Assert.Equal("escena: EscenaJuego | nivel: 4 | paneles: GOGana | musica: si", Pantalla);
		Hacer("Botones BotonContinuarGana");
		Assert.Equal(inicio, Pantalla);
	}

	[Fact]
	public void ReiniciarProgresoPreguntaYSoloBorraConSi() {
		PlayerPrefs.SetInt("nivel", 5);
		Hacer("Botones BotonResetLevel");
		Assert.Equal("escena: EscenaInicio | nivel: - | paneles: botonMusicaON PanelInformativoReset | musica: si", Pantalla);
		// botonNoReset closes the panel and keeps the saved 5. botonYesReset closes it and saves
		// 0.
		Hacer("Botones botonNoReset");
		Assert.Equal(inicio, Pantalla);
		Assert.Equal(5, PlayerPrefs.GetInt("nivel"));
		Hacer("Botones BotonResetLevel", "Botones botonYesReset");
		Assert.Equal(inicio, Pantalla);
		Assert.Equal(0, PlayerPrefs.GetInt("nivel"));
	}

	[Fact]
	public void SalirTerminaElPrograma() {
		StringWriter salida = new StringWriter();
		// BotonSalir quits, so Jugar stops before reading the BotonPlay line and the game scene
		// never appears.
		Programa.Jugar(new StringReader("Botones BotonSalir\nBotones BotonPlay\n"), salida);
		Assert.DoesNotContain("EscenaJuego", salida.ToString());
	}

	[Fact]
	public void LaPublicidadSeMuestraCadaTresACincoLlamadasYSeVuelveACargar() {
		Hacer("Botones BotonPlay");
		TextWriter consola = Console.Out;
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		// n shown ads print n lines, and splitting on the phrase yields n + 1 pieces.
		int Mostradas() { return salida.ToString().Split("intersticial mostrado").Length - 1; }
		try {
			Hacer("IntertitialPubli Mostrar");
			Assert.Equal(1, Mostradas());
			// Of calls 1 to 6, the first shows an ad and one more shows among calls 4 to 6, never
			// on 2 or 3.
			Hacer("IntertitialPubli Mostrar", "IntertitialPubli Mostrar");
			Assert.Equal(1, Mostradas());
			Hacer("IntertitialPubli Mostrar", "IntertitialPubli Mostrar", "IntertitialPubli Mostrar");
			Assert.Equal(2, Mostradas());
		} finally {
			Console.SetOut(consola);
		}
	}
}
