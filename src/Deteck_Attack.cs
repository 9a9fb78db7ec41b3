/*
 * Plays the Hit clip on this object's Animation component when I_AM_Hit is invoked.
 */
using UnityEngine;

public class Deteck_Attack : MonoBehaviour {
	



	void Start () {
	
	}
	

	void Update () {
	
	}


	void I_AM_Hit (){
		GetComponent<Animation>().Play("Hit");
	
	}




}
