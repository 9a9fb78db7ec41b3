using UnityEngine;

public class IngameStore : MonoBehaviour {

    // Use this for initialization
    public GameObject ref_store;
	void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void enableStore()
    {
        ref_store.SetActive(true);
    }

    public void disableStore()
    {
        // Closing the store restores normal time, resuming a game paused elsewhere.
        Time.timeScale = 1;
        ref_store.SetActive(false);
    }
}
