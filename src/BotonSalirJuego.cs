using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BotonSalirJuego : MonoBehaviour {

	/// <summary>
	/// GetKey is true on every frame the key is held, so this block can run on several frames in a
	/// row.
	/// </summary>
	void Update ()
    {
        //metodo para detectar la tecla Escape
        if ( Input.GetKey( KeyCode.Escape ) )
        {
            if (MusicaFondo.Instancia != null)
            {
                MusicaFondo.Instancia.DestruirMusicaFondo();
            }
            //Destruye los estados Estaticos de Juego para que cargar una fase nueva
            Tablero.EliminarEstaticos();

            //Carga la escena de inicio
            SceneManager.LoadScene("EscenaInicio");

        }//fin de ( Input.GetKey( KeyCode.Escape ) )

    }//fin de Update
	
}//fin de Clase
