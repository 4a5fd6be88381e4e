using UnityEngine;
using UnityEngine.UI;

/**
* Script que generar las celdas del tablero y coloca las fichas en su posicion del nivel
* ademas controla el final del juego , el evento de que he ganado
* features: matz de celdas, control gana juego, siguiente nivel.
* Salida: Tablero correcto con fichas y con todas sus funcionalidades 
**/
public class Tablero : MonoBehaviour {

	//para controlar en que nivel estoy
	private static int nivel = 0;
	//numero de celdas por lado del tablero
	private static int tamanoMatriz;
	//varible para mantener si estoy en el juego de inicio de ayuda o el juego normal
	public static bool isJuegoHelp;

	//matriz de celdas del tablero, contendra las celdas de la clase Celda.cs
	public static Celda[,] matrizCelda = null;

	//variables para guardar su medidad de la pantalla en pixeles
	private float ejeX;
	private float ejeY;
	//copia de una celda para luego instanciarla varias veces 
	public Celda celdaCopy;

	//para tener los niveles
	public static int[,,] levels = Fases.levels;

	//Musicas del juego
	public AudioSource MusicaOk;
	public AudioSource MusicaGameOver;
	public AudioSource MusicaFicha;

	//Fichas del juego
	public Ficha FichaVioleta;
	public Ficha FichaNaranja;
	public Ficha FichaAzul;
	public Ficha FichaVerde;
	public Ficha FichaRoja;
	public Ficha FichaAmarilla;

	//Ganar o perder interfaz de juego
	public GameObject GOGana;
	public GameObject GOPierde;
	public GameObject GOFinal;

	//el texto del menu del juego super superior del numero del nivel
	public Text TextLevel;
	private static int ultimoNivel;

	/**
	* Awake, evento que antes de todo que anticipa a invocaciones, se utiliza la variable targetFrameRate para los FPS
	* Es como la función Start() pero se ejecuta antes                               
	**/
	void Awake () {
		Application.targetFrameRate = 60;
	}
	
	/**
	* Start, después del awake, una única vez, limitar la generacion de celdas,los niveles y comenzar el juego          
	**/
	void Start () {
		// The last level index comes from the level table, so adding rows to Fases extends the
		// game with no other change.
		ultimoNivel = levels.GetLength (0) - 1;
		//almacenar dos juegos, uno para mostrar la ayuda y a continuacion el juego real
		if (isJuegoHelp) {
			juegoAyuda ();
		} else {
			juegoNormal ();
		}
		// The size must be set before generarCeldas. borrarCeldas resets it to 0, so it is set
		// again on each Start.
		tamanoMatriz = 5; //ya que es 5x5 las celdas....
		// The win and lose handlers must be registered before the pieces are placed, since placing
		// a piece can trigger the win check.
		EventosJuego.Iniciar (); //para empezar el juego
		//para escuchar sucesos en la clase EventosJuego.cs
		EventosJuego.instancia.CargarEvento (new EventosJuego.StartEventHandler (OnGana), EventosJuego.TIPOEVENTO.GANA);
		EventosJuego.instancia.CargarEvento (new EventosJuego.StartEventHandler (OnPierde), EventosJuego.TIPOEVENTO.PERDER);

		generarCeldas ();			
		// Cells must exist first, because colocarFichaEnCelda reads matrizCelda.
		posicionarFichas ();//coloca todas las fichas en una celda en el comienzo del juego
	}
	
	///metodo que recupera el nivel guardado de la partida normal
	private void juegoNormal(){
		nivel = PlayerPrefs.GetInt("nivel");//recuepro el nivel de la partida si es que lo hay
		// On the last level the label shows END instead of a number, as OnGana shows GOFinal there;
		// a saved level past the end is clamped to the last one.
		if (nivel >= ultimoNivel) {
			nivel = ultimoNivel;//si paso de nivel final real del juego lo dejo en el ultimo siempre
			TextLevel.text = "END";
		} else {
			// Levels are stored from 0 but shown from 1, so stored level 0 displays as 1.
			TextLevel.text = "" + (nivel + 1);//nivel indice de juego normal, me muestra el real
		}		
	}
	//un nivel predefino para la partida de ayuda del inicio
	private void juegoAyuda(){
		// The tutorial always loads level index 3, the layout the AnimacionAyuda script is timed
		// for.
		nivel = 3;
		TextLevel.text = "" + (nivel + 1);//nivel indice de juego norm	
	}
	
	/**
	* Posicionar las fichas en su Celda correcto, analizando el nivel, cada ficha por separado
	* nivel[nivel, ficha, 0-x-1-y]
	**/
	private void posicionarFichas() {
		FichaRoja.colocarFichaEnCelda (levels [nivel,0,0], levels [nivel,0,1]);
		FichaAmarilla.colocarFichaEnCelda (levels [nivel,1,0], levels [nivel,1,1]);
		FichaAzul.colocarFichaEnCelda (levels [nivel,2,0], levels [nivel,2,1]);
		FichaVerde.colocarFichaEnCelda (levels [nivel,3,0], levels [nivel,3,1]);
		FichaNaranja.colocarFichaEnCelda (levels [nivel,4,0], levels [nivel,4,1]);
		FichaVioleta.colocarFichaEnCelda (levels [nivel,5,0], levels [nivel,5,1]);
	}
	
	/**
	* Eliminar los eventos y las celdas del tablero
	**/
	public static void EliminarEstaticos(){
		EventosJuego.Eliminar ();//elimina los sucesos o eventos del que escuchan
		borrarCeldas();//elimina las celdas del tablero restantes a 0
	}

	/**
	* Eliminar las fichas, automatizar la accion
	**/
	public void Eliminar(){
		EliminarEstaticos();
		Destroy (FichaVioleta.gameObject);//elimina la ficha del juego desde unity
		Destroy (FichaNaranja.gameObject);
		Destroy (FichaAzul.gameObject);
		Destroy (FichaVerde.gameObject);
		Destroy (FichaRoja.gameObject);
		Destroy (FichaAmarilla.gameObject);
	}
	
	/**
	* Avanzar nivel
	* siguiente paso
	**/
	public static void nextLevel(){
		nivel++; //subo un valor el numero de nivel
		// Going past the last level clamps back to the last level, which is then saved.
		if (nivel > ultimoNivel) {
			finalJuego();
		}
		PlayerPrefs.SetInt ("nivel", nivel);
	}

	/**
	* Retroceder nivel
	**/
	public static void backLevel(){
		nivel--;//bajo un nivel el sistema		
		if (nivel < 0) {
			nivel = 0;//no me deja bajar mas que ese nivel
		}
		PlayerPrefs.SetInt ("nivel", nivel);
	}
	
	//es un assert para llevarme siempre al ultimo nivel
	private static void finalJuego() {
		nivel = ultimoNivel;
	}

	/**
	* Suceso de ganar, voy a una interfaz con un gameobject(si no creo el event escuchar)
	**/
	private void OnGana(object sender, EventosJuego.ArgsEventoJuego arg){
		MusicaOk.Play();//reproducir la musica de que he ganado
		Eliminar();//elimino las fichas del tablero porque ya no son necesarias
		// Reaching the end shows the final screen instead of the next-level screen.
		if (nivel >= ultimoNivel) {//si estoy en el ultimo nivel salgo al final juego
			GOFinal.SetActive(true);	//activo la interfaz de quieres repetir otra vez o no		
		} else {//y si no voy a la interfaz convencional
			GOGana.SetActive(true);	//activo la interfaz de quieres repetir otra vez o no	
		}	
	}
	//idem a ganar pero de perder
	private void OnPierde(object sender, EventosJuego.ArgsEventoJuego arg){
		MusicaGameOver.Play();//reproduzco la musica de que he perdido
		Eliminar();//elimino las fichas por el mismo motivo que antes
		GOPierde.SetActive(true);//activo la interfaz del juego de que has perdido
	}
	
	/**
	* Genera alineadamente las celda grises con el tamaño ya preestablecido por mi
	* Cálculo de las medidas y del tamaño de cada celda en el peor y mejor caso
	**/
	private void generarCeldas() {
		matrizCelda = new Celda[tamanoMatriz, tamanoMatriz];
		ejeX = this.GetComponent<RectTransform> ().sizeDelta.x; // ancho en pixeles
		ejeY = this.GetComponent<RectTransform> ().sizeDelta.y; // alto en pixeles
		// Each cell is one fifth of the board. For a 500x500 board, cells are 100x100 with the
		// first centre at 50,50. Row i advances on Y and column j on X.
		float tamanoX = (ejeX / tamanoMatriz); //ANCHO 
		float tamanoY = (ejeY / tamanoMatriz); //ALTO
		float posX = ejeX / (tamanoMatriz*2);//ANCHO - MITAD DE X
		float posY = ejeY / (tamanoMatriz*2);//ALTO - MITAD DE Y
		
		float nuevoPosX = posX; // lo mismo que posX otra vez
		float nuevoPosY = posY; // lo mismo que posY otra vez
		for (int i = 0; i < tamanoMatriz; i ++) {
			for (int j = 0; j < tamanoMatriz; j ++) {
				Celda auxiliar = Instantiate(celdaCopy); // crea al copiar una celda que he definido antescopiado
				RectTransform trans = auxiliar.GetComponent<RectTransform>();
				trans.SetParent (this.gameObject.transform);
				trans.localScale = new Vector3 (1, 1, 1);
				trans.sizeDelta = new Vector2 (tamanoX, tamanoY);
				trans.anchoredPosition = new Vector3 (nuevoPosX, nuevoPosY, celdaCopy.GetComponent<RectTransform>().localPosition.z);
				matrizCelda[i,j] = auxiliar;
				nuevoPosX += tamanoX; 
			}
			nuevoPosX = posX;
			nuevoPosY += tamanoY;
		}
	}
	
	/**
	* Destruye las celdas de la matriz para liberar espacio
	* se utiliza cuando cambio de juego(ayuda a juego normal)) porque si no ya tendria esas celdas renderizadas
	**/
	public static void borrarCeldas() {
		for (int i = 0; i < tamanoMatriz; i ++) {
			for (int j = 0; j < tamanoMatriz; j ++) {
				// This expects every cell to be filled. Calling it twice, after tamanoMatriz is 0,
				// skips the loops, but a null matrix with a nonzero size would throw.
				Destroy(matrizCelda[i,j].gameObject);
				matrizCelda[i,j]=null; //le pongo a null cada celda de las 25 que tengo
			}
		}
		tamanoMatriz = 0;//le pongo fijo a 0 el tamaño de la matriz 5x5
		matrizCelda = null;//osea la matriz a null, no contiene celdas
	}
}
