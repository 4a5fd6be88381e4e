using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//Clase que maneja los Botones de la Aplicacion
public class Botones : MonoBehaviour {

    /// <summary>
    /// Must be assigned in the inspector; the three reset buttons call SetActive on it and throw an
    /// exception if it is empty.
    /// </summary>
    public GameObject PanelInformativoReset;

    //Metodo para cargar la Escena de Juego
    public void BotonPlay()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.isJuegoHelp = false;
        Tablero.EliminarEstaticos();

        SceneManager.LoadScene("EscenaJuego");

    }//fin de BotonPlay

    //Metodo para cargar el Juego en modo Tutorial
    public void BotonJuegoAyuda()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.isJuegoHelp = true;
        // The flag is set before the static reset, and BotonContinuarGana reads it after the same
        // reset, so EliminarEstaticos has to leave isJuegoHelp untouched.
        Tablero.EliminarEstaticos();

        SceneManager.LoadScene("EscenaJuego");

    }//fin de BotonJuegoAyuda

    //Metodo para cargar la Escena de Inicio
    public void BotonHome()
    {
        // Instancia is null if the music object never started or was already destroyed.
        if (MusicaFondo.Instancia != null)
        {
            MusicaFondo.Instancia.DestruirMusicaFondo();
        }
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.EliminarEstaticos();

        SceneManager.LoadScene("EscenaInicio");

    }//fin de BotonHome

    public void BotonResetLevel()
    {
        PanelInformativoReset.SetActive(true);
    }

    public void botonYesReset()
    {
        // DeleteAll erases every PlayerPrefs key of the app, not just level progress.
        PlayerPrefs.DeleteAll();
        PanelInformativoReset.SetActive(false);

    }

    public void botonNoReset()
    {
        PanelInformativoReset.SetActive(false);
    }


    //Metodo para cargar la Escena de Juego
    public void BotonRetry()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.EliminarEstaticos();

        SceneManager.LoadScene("EscenaJuego");

    }//fin de BotonRetry

    //Metodo para cuando el Juego se reinicia pq perdio
    public void BotonRetryPierde()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.EliminarEstaticos();

        SceneManager.LoadScene("EscenaJuego");

    }//fin de BotonRetryPierde

    //Metodo para Cargar Escena siguiente
    public void BotonContinuarGana()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.EliminarEstaticos();

        //condicion para saber si estamos en Modo ayuda
        if (Tablero.isJuegoHelp)
        {
            // In tutorial mode a win goes back to the start screen; BotonHome repeats the static
            // reset and also removes the music.
            BotonHome();
        }
        else
        {
            // The level changes before the scene reloads, so the new scene starts with it.
            Tablero.nextLevel();
            SceneManager.LoadScene("EscenaJuego");
        }

    }//fin de BotonContinuarGana

    //Metodo para Cargar Escena siguiente
    public void BotonNext()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.EliminarEstaticos();

        //condicion para saber si estamos en Modo ayuda
        if (Tablero.isJuegoHelp)
        {
            BotonHome();
        }
        else
        {
            Tablero.nextLevel();
            SceneManager.LoadScene("EscenaJuego");
        }

    }//fin de BotonNext

    //Metodo para Cargar Escena anterior
    public void BotonBack()
    {
        //Destruye los estados Estaticos de Juego para que cargar una fase nueva
        Tablero.EliminarEstaticos();

        //condicion para saber si estamos en Modo ayuda
        if (Tablero.isJuegoHelp)
        { 
            BotonHome();
        }
        else
        {
            // Same order as in BotonNext, but moving one level back.
            Tablero.backLevel();
            SceneManager.LoadScene("EscenaJuego");
        }

    }//fin de BotonBack

    //Metodo para Salir de aplicacion
    public void BotonSalir() { Application.Quit(); }//fin de BotonSalir

    public void CapturaPantalla()
    {
        // The texture matches the screen size, so ReadPixels copies the whole frame from the
        // origin.
        Texture2D FotoPantalla = new Texture2D(Screen.width, Screen.height);
        FotoPantalla.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        FotoPantalla.Apply();
        Destroy(FotoPantalla);
    }//fin de CapturaPantalla


}//fin de Clase Botones
