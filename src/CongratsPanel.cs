using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Popup whose title and message texts are filled in by other panels before they activate it.
/// </summary>
public class CongratsPanel : MonoBehaviour {

	public Text ref_Title;
	public Text ref_message;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void disableME () 
	{
		this.gameObject.SetActive (false);
	}

}
