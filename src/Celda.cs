using UnityEngine;
using UnityEngine.UI;

public class Celda : MonoBehaviour {

    /// <summary>
    /// Unity creates components through AddComponent or scene loading, not with new; this
    /// constructor does nothing.
    /// </summary>
    public Celda()
    {
    }

}//fin de la clase Celda
