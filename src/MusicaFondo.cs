using UnityEngine;

//Clase para la Musica de Fondo "Singleton"
public class MusicaFondo : MonoBehaviour {

    private AudioSource AudioFondo;
    public static MusicaFondo Instancia;

    //Metodo de Inicializacion
    void Start()
    {
        // A copy that starts while another one lives removes itself, so the first stays Instancia.
        if (Instancia != null)
        {
            Destroy(gameObject);
            return;
        }
        Instancia = this;
        Instancia.AudioFondo = GetComponent<AudioSource>();
        // The object survives scene loads until DestruirMusicaFondo removes it.
        DontDestroyOnLoad(transform.gameObject);
    }

	//Metodo para Activar la Musica de Fondo
    public void ActivarMusicaFondo()
    {
        //condicion para que no se sobrelapen las Musicas
        if ( Instancia != null && !Instancia.AudioFondo.isPlaying )
        {
            // The isPlaying check keeps a second call from restarting the track from the
            // beginning.
            Instancia.AudioFondo.Play();
        }

    }//fin de ActivarMusicaFondo

    //Metodo para Detener la Musica de Fondo
    public void DesactivarMusicaFondo()
    {
        //condicion para que exista la Musica
        if ( Instancia != null )
        {
            Instancia.AudioFondo.Stop();
        }

    }//fin de DesactivarMusicaFondo

    //Metodo para Destruir la Musica de Fondo
    public void DestruirMusicaFondo()
    {
        //condicion para que exista la Musica
        if ( Instancia != null ) 
        {
            Instancia.AudioFondo.Stop();
            Destroy( gameObject );
        }

    }//fin de DestruirMusicaFondo


}//fin de Clase MusicaFondo
