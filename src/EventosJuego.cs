using System;
using UnityEngine;


/*
 Esta clase se encarga de los eventos del juego, todo lo que tenga que ver con eventos en el juego se manejaran 
 por medio de esta clase de esta forma logramos que no se pierda toda la estructura del codigo del juego, con
 respecto a los eventos nuevos en caso de ser necitados, o la remosion o el cambio de algun evento resultas
 siendo mas facil de hacer.
 */
public class EventosJuego
{

    /// <summary>
    /// Carries no data; listeners learn only which event fired.
    /// </summary>
    public class ArgsEventoJuego : System.EventArgs
    {
    }

    public delegate void StartEventHandler(object sender, ArgsEventoJuego e);

    private event StartEventHandler eventoGanar;
    private event StartEventHandler eventoPerder;

    //metodo para Declarar instanciar EventosJuego
    public static void Iniciar()

    {
       // Replaces any earlier instance without clearing its handlers; Eliminar does that.
       instancia = new EventosJuego();


    }//fin metodo

    //metodo para eliminar EventosJuego
    public static void Eliminar()

    {
        // Handlers are dropped before the reference goes, so the old instance holds no listeners.
        if (instancia != null) { instancia.QuitarTodosLosEventos();}
       instancia = null;


    }//fin metodo

    //instancia de esta clase para guardarla y asi cada vez que se necesite usar esta clase ya esta ya eta creada
    public static EventosJuego instancia;

    //tipo enumerado para poder saber que tipo de eventos se estan ejecutando
    public enum TIPOEVENTO
    {
        /// <summary>
        /// CargarEvento and GenerarEvento ignore any value other than these two.
        /// </summary>
        GANA, PERDER
    }

    //metodo para Declarar el constructor
    private EventosJuego() { }//fin metodo

    //metodo al que se le pasa la funcion y el tipo de evento para cargar en la variable que guarda el evento
    public void CargarEvento(StartEventHandler nFuncion, TIPOEVENTO tipoEv)
    {
        if(tipoEv == TIPOEVENTO.GANA)
        {
            // Adding the same handler twice makes it run twice per event.
            eventoGanar += nFuncion;
        }
        else if(tipoEv == TIPOEVENTO.PERDER)
        {
            eventoPerder += nFuncion;
        }
        
    }//fin metodo

    //metodo para pasar los datos al evento y que cuando se corra todas las funciones del evento se actualicen datos
    public void GenerarEvento(object ob, ArgsEventoJuego arg, TIPOEVENTO tipoEv)
    {
        if(tipoEv == TIPOEVENTO.GANA)
        {
            //comprobamos que halla algo en el evento
            if (eventoGanar != null)
            {
                //ejecutamos todas las funciones ligadas a ese evento
                eventoGanar(ob, arg);

                //como ya gasta el evento lo quitamos de memoria ya que se cargara cuando se el siguiente juego
                QuitarTodosLosEventos();
            }
        }
        else if(tipoEv == TIPOEVENTO.PERDER)
        {
            //comprobamos que halla algo en el evento
            if (eventoPerder != null)
            {
                //ejecutamos todas las funciones ligadas a ese evento
                eventoPerder(ob, arg);

                //como ya gasta el evento lo quitamos de memoria ya que se cargara cuando se el siguiente juego
                QuitarTodosLosEventos();
            }
        }

        
    }//fin metodo

    //metodo para quitar todas las funciones localizadas dentro de la variable
    private void QuitarTodosLosEventos()
    {
        eventoGanar = null;
        eventoPerder = null;
    }//fin metodo





}//fin clase
