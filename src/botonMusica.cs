using UnityEngine;
using UnityEngine.UI;

public class botonMusica : MonoBehaviour {

	/// <summary>
	/// The flag is static, so the music choice persists across scene reloads for the session.
	/// </summary>
	private static bool isActivo=true;
	public GameObject botonMusicaON;
	public GameObject botonMusicaOFF;
	
	// Use this for initialization
	void Start () {
		if (isActivo) {//para ponerlo visual en pantalla en el menu del juego
			botonMusicaON.SetActive(true);
			botonMusicaOFF.SetActive(false);
			activarMusica();
		} else {
			botonMusicaON.SetActive(false);
			botonMusicaOFF.SetActive(true);
			desactivarMusica();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	//metodo que desactiva la musica del menu del juego
	public void desactivarMusica(){
		isActivo = false;
		// The background music singleton may not exist yet, so the button state is still recorded
		// even without it.
		if (MusicaFondo.Instancia != null) {//y lo implemento ademas en el singleton
			MusicaFondo.Instancia.DesactivarMusicaFondo ();
		}
	}

	//idem a desactivar, pero activando
	public void activarMusica(){
		isActivo = true;
		if (MusicaFondo.Instancia != null) {
			MusicaFondo.Instancia.ActivarMusicaFondo ();
		}
	}
}
