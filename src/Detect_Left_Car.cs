/*
 * Keeps the parent's Enemy_Bike_AI _Car_Is_At_Left flag true while an AI_car-tagged collider is
 * inside this trigger, and false once it leaves.
 */
using UnityEngine;

public class Detect_Left_Car : MonoBehaviour {
	
	public GameObject  _Parent;
	
	void Start () {
		// Replaces any Inspector value with the direct parent, which must carry Enemy_Bike_AI.
		_Parent = this.gameObject.transform.parent.gameObject;
	}
	

	void Update () {
	
	}


	void OnTriggerEnter (Collider hit){
		if(hit.GetComponent<Collider>().tag == "AI_car"){
			_Parent.GetComponent<Enemy_Bike_AI>()._Car_Is_At_Left = true;				
		}
	}


	void OnTriggerExit (Collider hit){
		if(hit.GetComponent<Collider>().tag == "AI_car"){
			_Parent.GetComponent<Enemy_Bike_AI>()._Car_Is_At_Left = false;				
		}
	}



}
