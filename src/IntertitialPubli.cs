/*
 * Shows an AdMob interstitial when Mostrar is called and the static nAleatorio is zero; Start
 * resets it to zero.
 */
using UnityEngine;

public class IntertitialPubli : MonoBehaviour {

	private static int nAleatorio = 0;
	public bool IsAmazon;
	public intertitialAdmob publicidadAdmob;
	public intertitialIad publicidadIad;

	private enum TipoPubli{
		InterstitialAdmob,
		InterstitialChartboost,
		MoreAppsChartboost
	}

	// Use this for initialization
	void Start () {
			nAleatorio = 0;
	}
	
	public void Mostrar(){		
		if (nAleatorio == 0) {			
			publicidadAdmob.Mostrar();
		}
	}
}
