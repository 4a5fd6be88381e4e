/*
 * Plays the opening help tutorial as a chain of timed Invoke calls. Each step schedules the next
 * one by its method name, so renaming a step breaks the chain without any error. The chain starts
 * only when Tablero.isJuegoHelp is set. It first highlights the red piece. Then for each of four
 * moves it dims the screen, shows a hand, hides both, and calls a Ficha help mover. Adding up the
 * delays puts the last move about 20.5 seconds after Start.
 */
using UnityEngine;
using UnityEngine.UI;


public class AnimacionAyuda : MonoBehaviour {

	public GameObject FondoNegro;
	public GameObject FondoNegroRecuadroCentro;
	public GameObject FichaRojaAyuda;
	public GameObject Mano1;
	public Ficha FichaAzul;
	public GameObject Mano2;
	public Ficha FichaRoja;
	public GameObject Mano3;
	public GameObject Mano4;

	// Use this for initialization
	void Start () {
		if (Tablero.isJuegoHelp) {
			// The one-second wait is the first delay before the red piece is highlighted.
			Invoke("ActivarFondoGrisSenyalFichaRoja",1f);
		}
	}
	
	private void ActivarFondoGrisSenyalFichaRoja(){
		FondoNegro.SetActive(true);
		Invoke("ActivarSenyalFichaRoja",0.3f);
	}
	
	private void ActivarSenyalFichaRoja(){
		FichaRojaAyuda.SetActive(true);
		Invoke("ActivarFondoNegroRecuadroCentro",1.5f);
	}
	
	private void ActivarFondoNegroRecuadroCentro(){
		// Swaps the full dark background for the version with a centre box while the red highlight
		// stays on.
		FondoNegro.SetActive(false);
		FondoNegroRecuadroCentro.SetActive(true);		
		Invoke("DesactivarSenyalRoja",2f);
	}
	
	private void DesactivarSenyalRoja(){
		FondoNegroRecuadroCentro.SetActive(false);
		FichaRojaAyuda.SetActive(false);
		// The flag is checked again here, so if it has been cleared by now the hand steps never
		// start.
		if (Tablero.isJuegoHelp) {
			Invoke("ActivarFondoGris",1f);
		}		
	}
	
	private void ActivarFondoGris(){
		FondoNegro.SetActive(true);
		Invoke("ActivarMano1",0.3f);
	}
	
	
	private void ActivarMano1(){
		Mano1.SetActive(true);
		Invoke("DesactivarMano1",2f);	
	}
	
	
	private void DesactivarMano1(){
		FondoNegro.SetActive(false);
		Mano1.SetActive(false);
		Invoke("MoverFichaAzulAbajo",0.5f);
	}

	private void MoverFichaAzulAbajo(){
		FichaAzul.moverFichaAbajoAyuda();
		// The two-second wait gives the blue piece time to slide before the screen dims again.
		Invoke("ActivarFondoGris2",2f);
	}
	
	private void ActivarFondoGris2(){
		FondoNegro.SetActive(true);
		Invoke("ActivarMano2",0.3f);
	}
	
	
	private void ActivarMano2(){
		Mano2.SetActive(true);
		Invoke("DesactivarMano2",1.5f);	
	}
	
	private void DesactivarMano2(){
		FondoNegro.SetActive(false);
		Mano2.SetActive(false);
		Invoke("MoverFichaRojaIzquierda",0.5f);
	}
	
	private void MoverFichaRojaIzquierda(){
		FichaRoja.moverFichaIzquierdaAyuda();
		Invoke("ActivarFondoGris3",1.5f);
	}
	
	private void ActivarFondoGris3(){
		FondoNegro.SetActive(true);
		Invoke("ActivarMano3",0.3f);
	}
	
	private void ActivarMano3(){
		Mano3.SetActive(true);
		Invoke("DesactivarMano3",1.5f);	
	}
	private void DesactivarMano3(){
		FondoNegro.SetActive(false);
		Mano3.SetActive(false);
		Invoke("MoverFichaRojaArriba",0.5f);
	}
	
	private void MoverFichaRojaArriba(){
		FichaRoja.moverFichaArribaAyuda();
		Invoke("ActivarFondoGris4",1.5f);
	}
	
	private void ActivarFondoGris4(){
		FondoNegro.SetActive(true);
		Invoke("ActivarMano4",0.3f);
	}
	
	private void ActivarMano4(){
		Mano4.SetActive(true);
		Invoke("DesactivarMano4",1.5f);	
	}
	
	private void DesactivarMano4(){
		FondoNegro.SetActive(false);
		Mano4.SetActive(false);
		Invoke("MoverFichaRojaDerecha",0.5f);
	}
	
	private void MoverFichaRojaDerecha(){
		// The last step schedules nothing more, so the chain ends after this move.
		FichaRoja.moverFichaDerechaAyuda();
	}	
	
}
