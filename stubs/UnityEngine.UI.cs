// Stand-in for Unity's uGUI (namespace UnityEngine.UI): the controls hold their state and draw nothing;
// the example's show command prints them.
namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text = "";
		public Color color;
	}

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
	}
}
