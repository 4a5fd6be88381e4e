// Plain stand-in for the Unity engine's UI, EventSystems and SceneManagement modules, not the real
// ones: only what the game's scripts call. LoadScene takes effect at the end of the frame (Motor).
namespace UnityEngine.UI {

	public class Image : Behaviour {
		public bool raycastTarget = true;
	}

	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static void LoadScene(string sceneName) { Motor.escenaPendiente = sceneName; }
	}
}
