using UnityEngine;

public class Front_Speed_Check : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Asks the parent biker to match player speed +15 when the player enters this front trigger.
	/// </summary>
	void OnTriggerEnter(Collider hit)
	{
          if (hit.GetComponent<Collider>().tag == "Player")
            {
                SendMessageUpwards("MoveFast" , SendMessageOptions.DontRequireReceiver);

               }	
	}

    void Disable_Colliders()
    {
        this.gameObject.GetComponent<BoxCollider>().enabled = false;
    }
}
