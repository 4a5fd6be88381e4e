using UnityEngine;
using UnityEngine.UI;
using System;

using GoogleMobileAds.Api;

/// <summary>
/// Keeps one interstitial for the whole process in static fields, so every scene and copy of this
/// component shares the same ad and counter.
/// </summary>
public class intertitialAdmob : MonoBehaviour
{
    private static InterstitialAd interstitial = null;

    private static int contadorPubli = 0;
    public static bool isActivo = false;
    public static bool isInit = false;

    /// <summary>
    /// iniciar las variables al crear la escena
    /// </summary>
    public void Start()
    {
        // Keeps this component alive across scene loads.
        DontDestroyOnLoad(this);
        if (isInit == false) Iniciar();
    }

    /// <summary>
    /// funciones para iniciar, cargar y mostrar un banner o pantalla completa
    /// </summary>
    public static void Iniciar() {
        isActivo = true;
        // The ad object is created only once; later calls just re-subscribe and request an ad if
        // none is ready.
        if (isInit == false)
        {
            interstitial = new InterstitialAd("ca-app-pub-0000000000000000/0000000000");
            isInit = true;
        }

        CargarEventos();
        AdRequest request = new AdRequest.Builder().Build();
        // Requests only when nothing is loaded, so a ready ad is not fetched again.
        if (!interstitial.IsLoaded()) interstitial.LoadAd(request);
    }
    /// <summary>
    /// funcion que muestra un intersticial, (TIENE UN CONTADOR PARA SER UNA UTILIDAD RANDOM)
    /// </summary>
    public void Mostrar() {
        // When no ad is loaded, the counter stays at zero, so the next call that finds an ad shows
        // it at once.
        if (interstitial.IsLoaded()){
            if (contadorPubli == 0){
                // Range with int bounds gives 3, 4 or 5. The decrement below lowers it at once, so
                // with 3 the ad shows on every third call.
                contadorPubli = UnityEngine.Random.Range(3, 6);
                interstitial.Show();
            }
        }
        if (contadorPubli > 0) contadorPubli--;
    }

    /// <summary>
    /// delagados eventos
    /// </summary>
    private static void eliminarEventos()
    {
        interstitial.AdClosed -= OnAdClose;
        interstitial.AdClosing -= OnAdClosing;
        interstitial.AdFailedToLoad -= OnFailedToLoad;
        interstitial.AdLeftApplication -= OnAdLeftApplication;
        interstitial.AdLoaded -= OnAdLoaded;
        interstitial.AdOpened -= OnAdOpened;
    }
    private static void CargarEventos()
    {
        interstitial.AdClosed += OnAdClose;
        interstitial.AdClosing += OnAdClosing;
        interstitial.AdFailedToLoad += OnFailedToLoad;
        interstitial.AdLeftApplication += OnAdLeftApplication;
        interstitial.AdLoaded += OnAdLoaded;
        interstitial.AdOpened += OnAdOpened;
    }
    static void OnAdClose(object sender, EventArgs args)
    {
        // Close, closing and failure all unsubscribe and then run Iniciar to request the next ad.
        eliminarEventos();
        isActivo = false;
        Iniciar();
    }
    static void OnAdClosing(object sender, EventArgs args)
    {
        eliminarEventos();
        isActivo = false;
        Iniciar();
    }
    static void OnFailedToLoad(object sender, EventArgs args)
    {
        eliminarEventos();
        isActivo = false;
        Iniciar();
    }
    static void OnAdLeftApplication(object sender, EventArgs args) { }
    static void OnAdLoaded(object sender, EventArgs args) { }
    static void OnAdOpened(object sender, EventArgs args) { }

}
