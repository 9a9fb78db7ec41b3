/*
 * When a collider tagged AI_car enters this trigger, sends Lane_Move up the hierarchy and
 * tolerates a missing receiver.
 */
using UnityEngine;

public class Detect_Car : MonoBehaviour {
	

	void Start () {
	
	}
	

	void Update () {
	
	}


	void OnTriggerEnter (Collider hit){
		if(hit.GetComponent<Collider>().tag == "AI_car"){
			SendMessageUpwards("Lane_Move",SendMessageOptions.DontRequireReceiver);
		}
	}

	
}
