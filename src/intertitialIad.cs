/*
 * Has the same static Iniciar and instance Mostrar entry points as intertitialAdmob, with empty
 * bodies.
 */
using UnityEngine;

public class intertitialIad : MonoBehaviour {
    private static intertitialIad instancia;
    public static bool isActivo = false;

    public static void Iniciar() {

    }

    public void Mostrar() {
        
    }
}
