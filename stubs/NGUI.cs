// Stand-in for the NGUI widgets that the race screens use: they hold their state and draw nothing;
// the example's show command prints them.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISlider : MonoBehaviour {
	public float value;
}
