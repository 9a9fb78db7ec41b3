using UnityEngine;

public class rotate_mainMenu : MonoBehaviour {
	
	
	
	public float speed = 30.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spins around the Y axis at speed degrees per second.
		transform.Rotate (0, speed * Time.deltaTime, 0);
	}
}
