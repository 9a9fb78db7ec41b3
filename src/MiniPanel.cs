using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small popup whose message other panels fill in.
/// </summary>
public class MiniPanel : MonoBehaviour {

	public Text ref_message;
}
