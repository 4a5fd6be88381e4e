using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/**
* Clase controla que controla todas las funcionalidades de  cualquiera de las fichas del juego
* para mover, para saber que acabo de perder, ganar, al pulsar cada boton de ayuda, movimientoatraves de touch...
* tabien saber  cuando la ficha ha llegado a su objetivo para activar el gana partida
* ademas tambien controla el sonido cuando suena el movimiento. 
* features: cada movimientoque hace en cualquiera de las ayudas que existen
* Salida: Juego facil y muy intuitivo, con muchos efectos y ayudas.
**/
public class Ficha : MonoBehaviour, IDragHandler,IEndDragHandler
{
	
	//veloc que va a la ficha hasta llegar a un obstaculo 
	float velocidadFicha = 900f;
	//para saber que direccion esta moviendo la ficha
	TIPODIRECCION direccionFicha;
	//sensibilidad para redondear al dedo los movimientos de la ficha
	float minSensibilidadTouch = 20f;
	//para saber si el touch esta activado al principio del juego solo
	static bool activarTouch;
	//para comprobar que estoy haciendo un drag, porque si empiezo a hacer esto el dispatch funciona varias veces
	static bool isDrag;
	//para saber si estoy en la primarea pulsasion o ya he pulsado la segunda vez
	bool isPosicionInicial;
	//aqui guardo la posicion inicial transformada a Vector2	
	Vector2 posicionInicial;
	//aqui guardo la posicion final que un touch no relevante visualmente
	Vector2 posicionFinal;
	//dos variables que marcan que posicion o celda tiene la ficha en la matriz de celdas del tablero
	int x;
	int y;
	//dos variables para tener siempre el tamaño de collider y asi para w redimensionar la ficha cuando choca con otra.
	float TamCollX;
	float TamCollY;
	//rigidbody de la ficha
	Rigidbody2D rg2d;
	
	/// <summary>
	/// The nulo value means the piece is at rest. OnDrag only starts a new swipe while the
	/// direction is nulo, and OnTriggerStay2D ignores contacts while it is nulo.
	/// </summary>
	enum TIPODIRECCION{
		nulo,  //ficha parada
		izquierda, //ficha hacia la izquirda
		derecha,   //ficha hacia la dereccha
		arriba,    //ficha que tira hacia arriba
		abajo      // ficha que se mueve hacia abajo
	}
	
	//se ejecuta al iniciar el juego solo una vez
	public void Start () {
		// While this flag is true, Update does not read the pointer. OnDrag clears it to start a
		// swipe, and moverFicha sets it again once a direction is chosen.
		isPosicionInicial = true;//marco que de principio que estoy en pocision inicial
		isDrag = false;
		activarTouch=true; //al principio siempre puedo hacer un drag de la ficha, (un touch)
		direccionFicha = TIPODIRECCION.nulo; //al principio siempre con la posicion nula, parada
		rg2d = GetComponent<Rigidbody2D>();//me cachéo el rigibudo2d para luego poder darle impulsos a la ficha, movimientos
		
		// In the tutorial, moves come only from the scripted help calls, so the piece ignores
		// raycasts and touch stays disabled.
		if (Tablero.isJuegoHelp) {//en el juego de ayuda no se puede tocar ninguna ficha
			GetComponent<Image>().raycastTarget = false;
			activarTouch=false;
		}
	}
	
	//lo primero que se hace en cada frame, refrrescar los fps
	public void Update () {
		// solo analizo la posicion si estoy haciendo un drag y la posición final aun no se ha calculado aun
		if (!isPosicionInicial) {//isPosicionInicial es igual a False
			AnalizarPosicion ();
		}
	}
	
	
	/**
	* Metodo para colocar una ficha en una celda del tablero, cada una con su X e Y
	* Introduce el numero de fila y columna entre corchetes, se actualiza la direccion a nulo
	* x e y significan las coordenadas de una celda de la matriz del Tablero
	* x1 e y1 significa las coordenadas(celda) donde colocar la ficha, donde esta apuntando la ficha ahora
	**/
	public void colocarFichaEnCelda(int x1, int y1){
		RectTransform tran = GetComponent<RectTransform> ();//cachéo el ancho y el alto de la ficha
		// The value 100 in either coordinate marks a piece left off the board. Such a piece keeps
		// its previous x and y and is only moved off screen.
		if (x1!=100 && y1!=100) {//si no es una ficha eliminada de la partida
			x = x1;//me guardo la posicion de la ficha
			y = y1;//me guardo la posicion de la ficha
			// The x value selects the row of matrizCelda and the y value the column, so x is the
			// vertical axis and y the horizontal one.
			RectTransform tran2 = Tablero.matrizCelda [x1, y1].GetComponent<RectTransform> ();//cachéo el rectransform de la celda

			tran.SetParent (tran2.parent); // le asigna la ficha el padre que tiene la celda, para asignarle todas sus propiedades
			tran.localScale = tran2.localScale;//le escribo el mismo valor para que tengan la misma escala
			tran.sizeDelta = tran2.sizeDelta;//le escribo el mismo valor para que tengan el mismo tamaño
			// This restores the full-cell collider after a move, because moverFicha shrinks it on
			// the axis across the travel direction.
			RedimensionarCollider (tran.sizeDelta.x, tran.sizeDelta.y); // metodo que redimensiona el tamaño del colider al tamaño de la celda
			tran.anchoredPosition = tran2.anchoredPosition;	
			// The direction is cleared before the win check, so OnTriggerStay2D stops snapping
			// this piece while its win animation plays.
			direccionFicha = TIPODIRECCION.nulo;
			if (comprobarGana ()) {//si la ficha es en concreto la roja y ha llegado a su objetivo
				AnimacionGanar ();//hago animacion de que he ganado moviendo unos segundos
			} else {
				// Touch is shared by every piece, because the flag is static. Any piece landing
				// re-enables swiping for all of them.
				activarTouch = true;//si no he ganado que me active de nuevo los drag des fichas
			}
		} else {
			tran.anchoredPosition = new Vector2 (4000, 4000);//las fichas eliminadas o sacadas iran hacia el centro del mapa, distante
	
		}
	}
	
	
	//metodo que dice si la ficha ha llegado a su objetivo final
	private bool comprobarGana(){
		if (this.gameObject.name == "FichaRoja") {
			// The win cell is the board centre, row 2 and column 2 of the 5x5 grid.
			if(x == 2 && y==2){
				return true;
			}	
		}
		return false;	
	}
	
	//metodo para hacer la animacion de ganar moviendo la ficha roja cuando llega a su celda final
	private void AnimacionGanar(){
		activarTouch = false;//todas las fichas no tienen acceso al touch a causa de la animacion de ganar
		// Ganar is only reached from an event on this animation. Nothing in this class calls it.
		GetComponent<Animation>().Play();//asingo la animacion por defecto a la ficha roja
	}
	
	
	/**
	* Metodo que gana, que hace saltar el evento de que he ganado
	* Eliminacion de forma atomica de la clase tablero mediante el suceso
	**/
	private void Ganar(){
		EventosJuego.instancia.GenerarEvento(this,new EventosJuego.ArgsEventoJuego(),EventosJuego.TIPOEVENTO.GANA);//evento para ganar que se lo envio a tablero
	}

	//metodo para lanzar el evento de que he perdido, el evento lo recibe tablero para poder ejecutar acciones ahi
	private void Perder(){
		// The lose event reaches Tablero.OnPierde, which destroys all pieces and cells.
		activarTouch = false;//no hay acceso a touch como cuando he ganado, he perdido
		EventosJuego.instancia.GenerarEvento(this,new EventosJuego.ArgsEventoJuego(),EventosJuego.TIPOEVENTO.PERDER);//evento para perder que se lo envio a tablero
	}
	
	/**
	* Metodo redimensionar cuando colisiona con otra ficha el collider en x
	* Se le pasa dos parametros el ancho y el alto de la ficha
	**/
	private void RedimensionarCollider(float x1, float y1){
		TamCollX = x1;
		TamCollY = y1;
		GetComponent<BoxCollider2D>().size = new Vector2(x1,y1);//redimensiono el collider a su tamaño normal original  con respecto a la celda
	}
	
	/// <summary>
	/// This trims the collider height to 80% while moving sideways, so pieces in the rows above and
	/// below are not touched. For example, a 100-unit cell gets a collider 80 units tall.
	/// </summary>
	private void RedimensionarColliderHorizontal(){
		GetComponent<BoxCollider2D>().size = new Vector2(TamCollX,TamCollY * 0.8f);
	}
	
	/// <summary>
	/// This trims the collider width to 80% while moving vertically, for the same reason as the
	/// horizontal case.
	/// </summary>
	private void RedimensionarColliderVertical(){
		GetComponent<BoxCollider2D>().size = new Vector2(TamCollX * 0.8f,TamCollY);
	}

	#region Touch
	//metodo que detecta del dispatch que he soltado el touch de pulsar ficha
	public void OnEndDrag(PointerEventData eventData)
	{
		isDrag = false; //reinicio el drag
		// A drag released before any swipe passed moves nothing: this piece stops reading the
		// pointer and touch comes back for every piece.
		if (!isPosicionInicial) {
			isPosicionInicial = true;
			activarTouch = true;
		}
	}
	
	/**
	* Metodo que hace en todo momento que estoy haciendo un drag con la ficha
	* Estoy pulsando y soltando
	**/ 
	public void OnDrag(PointerEventData eventData)
	{
		// The first frame of a drag records the start point and locks touch. Only the piece being
		// dragged then reads the pointer in Update, until moverFicha fires or the drag ends.
		if (activarTouch){	//solo si estoy en el primero drag
			if ( direccionFicha == TIPODIRECCION.nulo && !isDrag && isPosicionInicial ) { //direccionFicha significa que ya tiro de una ficha
				//para evitar que no intente redimensionar el collider a cada rato cuando no estooy haciendo un drag
				isDrag = true;
				activarTouch = false;
				isPosicionInicial = false;
				// This uses Input.mousePosition rather than eventData, so Update can compare
				// positions against the same source on every frame.
				posicionInicial = Input.mousePosition;
			}
		}
	}
	#endregion
	//metodo que analizar de donde hasta donde me he movido los pixeles del dedo en el touch
	// para saber si el drag es abajo, arriba, izquierda, derecha
	private void AnalizarPosicion(){
		posicionFinal = Input.mousePosition; //obtengo la posicion final del drag del touch
		Vector2 resultado = new Vector2 (posicionFinal.x - posicionInicial.x, posicionFinal.y - posicionInicial.y); //diferencian entre los dos pintaos
		// A horizontal swipe needs |dx| to be at least |dy| + 20 and at least 2|dy|. For example,
		// dx=50, dy=20 passes, while dx=30, dy=20 does not. Until a swipe passes or the drag ends,
		// Update keeps polling each frame.
		if (Mathf.Abs (resultado.x) >= Mathf.Abs (resultado.y) + minSensibilidadTouch && Mathf.Abs (resultado.x) >= 2 * Mathf.Abs (resultado.y)) {//si hay mucha diferencia a la izq-der
			if (resultado.x > 0) {
				direccionFicha=TIPODIRECCION.derecha;//si fuerza positiva
			} else if (resultado.x < 0) {
				direccionFicha=TIPODIRECCION.izquierda;//si fuerza negativa
			}
			moverFicha ();//llamo a mover la ficha seleccionada la direccion seleccionada
		}
		// A vertical swipe uses the mirror test with strict inequalities. A diagonal swipe moves
		// nothing and keeps waiting until the drag ends.
		if (Mathf.Abs (resultado.x) < Mathf.Abs (resultado.y) - minSensibilidadTouch && 2 * Mathf.Abs (resultado.x) < Mathf.Abs (resultado.y)) { //ficha hacia arriba o abaj
			if (resultado.y > 0) {
				direccionFicha=TIPODIRECCION.arriba;
			} else if (resultado.y < 0) {
				direccionFicha=TIPODIRECCION.abajo;
			}
			moverFicha ();
		}
	}
	
	#region Botones Ayuda
	//me manda hacia arriba cuando pulso en el boton azul de la ayuda
	public void moverFichaArribaAyuda(){
		direccionFicha = TIPODIRECCION.arriba;
		moverFicha();
	}
	//me manda hacia abajo cuando pulso en el boton azul de la ayuda
	public void moverFichaAbajoAyuda(){
		direccionFicha = TIPODIRECCION.abajo;
		moverFicha();
	}
	//me manda hacia izq cuando pulso en el boton azul de la ayuda
	public void moverFichaIzquierdaAyuda(){
		direccionFicha = TIPODIRECCION.izquierda;
		moverFicha();
	}
	//me manda hacia der cuando pulso en el boton azul de la ayuda
	public void moverFichaDerechaAyuda(){
		direccionFicha = TIPODIRECCION.derecha;
		moverFicha();
	}
	
	#endregion

	//metodo que mueve una ficha en una direccion(arriba, abaj, izq, der) con su sonido de movimiento
	private void moverFicha(){
		// Resetting this flag stops Update from analysing the same drag again once the piece is
		// moving.
		isPosicionInicial = true;//restauro el valor por defecto
		GetComponent<AudioSource>().Play ();//muevo la ficha con el velocidad establecida en esa dirección
		
		if (direccionFicha == TIPODIRECCION.abajo) {
			RedimensionarColliderVertical();
			rg2d.velocity = new Vector2 (0, -velocidadFicha);			
		} else if (direccionFicha == TIPODIRECCION.arriba) {
			RedimensionarColliderVertical();
			rg2d.velocity = new Vector2 (0, velocidadFicha);
		} else if (direccionFicha == TIPODIRECCION.derecha) {
			RedimensionarColliderHorizontal();
			rg2d.velocity = new Vector2 (velocidadFicha, 0);
		} else if (direccionFicha == TIPODIRECCION.izquierda) {
			RedimensionarColliderHorizontal();
			rg2d.velocity = new Vector2 (-velocidadFicha, 0);
		}	
	}

	//para la velocidad de la ficha que encuentra un obstaculo
	public void pararFicha(){
		GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
	}

	//metodo que detecta cuando he chocado con un obstaculo
	void OnTriggerStay2D (Collider2D other) {
 		// A piece touching a border object tagged "limite" has left the board, which loses the
 		// game.
 		if (other.gameObject.tag == "limite") {//si voy hacia los bordes del canvas
			GetComponent<Image>().raycastTarget = false;//desactivo el collider de la ficha que ha salido fuera
			GetComponent<Collider2D>().enabled = false;//desactivo el collider de la ficha que ha salido fuera
			activarTouch=true; //activo el touch para volver a jugar porque ya he perdido
			Perder();//evento de que he perdido
		} else if (direccionFicha != TIPODIRECCION.nulo ) { //si no voy a ninguna parte es que ya estoy parado y no necesito mirar mas
			Ficha ficha = other.GetComponent<Ficha> ();//cacheo la ficha colisionada dentro del método
			// A collision only stops this piece when the other piece lies ahead in the travel
			// direction. The piece then snaps to the cell just before it. For example, moving
			// right on row 1 into a piece at column 4 lands this one at column 3.
			if (direccionFicha == TIPODIRECCION.derecha && ficha.y > this.y) {//si voy hacia la derecha y me he escontrado con otra ficha a la derecha
				pararFicha();//paro la ficha actual que es la que viaja hacia ese lado
				colocarFichaEnCelda(x,ficha.y - 1);//coloco la ficha en la celda indicada (posicion anterior a la ficha que me he encontrado)
			} else if (direccionFicha == TIPODIRECCION.izquierda && ficha.y < this.y) {//si voy hacia la izquierda y me he escontrado con otra ficha a la izquierda
				pararFicha();//paro la ficha que viaja hacia ese lado
				colocarFichaEnCelda(x,ficha.y + 1);//coloco la ficha en la celda indicada (posicion anterior a la ficha que me he encontrado)
			} else if (direccionFicha == TIPODIRECCION.arriba && ficha.x > this.x) {//si voy hacia arriba y me he escontrado con otra ficha arriba
				pararFicha();//paro la ficha actual que es la que viaja hacia ese lado
				colocarFichaEnCelda(ficha.x - 1,y);//coloco la ficha en la celda indicada (posicion anterior a la ficha que me he encontrado)
			} else if (direccionFicha == TIPODIRECCION.abajo && ficha.x < this.x) {//si voy hacia abajo y me he escontrado con otra ficha abajo
				pararFicha();//paro la ficha que viaja hacia ese lado
				colocarFichaEnCelda(ficha.x + 1,y);//coloco la ficha en la celda indicada (posicion anterior a la ficha que me he encontrado)
			}
		}
 	}
}
