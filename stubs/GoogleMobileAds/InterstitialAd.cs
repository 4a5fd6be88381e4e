// Plain stand-in for the AdMob service's Unity plug-in, not the real one: no network and no real
// ads. A requested ad is loaded at once, and showing it prints one line.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	//solo lo nombra la interfaz del banner
	public class AdSize {
	}

	public class InterstitialAd {
		private bool cargado;

		public event EventHandler<EventArgs> AdLoaded;
		public event EventHandler<EventArgs> AdFailedToLoad;
		public event EventHandler<EventArgs> AdOpened;
		public event EventHandler<EventArgs> AdClosing;
		public event EventHandler<EventArgs> AdClosed;
		public event EventHandler<EventArgs> AdLeftApplication;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			cargado = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return cargado; }

		public void Show() {
			if (!cargado) return;
			//ya no esta cargado cuando se cierra, asi quien escucha AdClosed puede pedir otro
			cargado = false;
			Console.WriteLine("publicidad: intersticial mostrado");
			AdOpened?.Invoke(this, EventArgs.Empty);
			AdClosed?.Invoke(this, EventArgs.Empty);
		}
	}
}
