/*
 * At Start, stores the z of each Enemy-tagged biker in Positions and prints it. Positions must
 * already hold at least as many slots as there are bikers.
 */
using UnityEngine;

public class Find_Distance_For_Multi_Player : MonoBehaviour
{
    public GameObject[] Bikers;
    int Biker_Count;
    public float[] Positions;
    // Use this for initialization
    void Start()
    {
        Bikers = GameObject.FindGameObjectsWithTag("Enemy");
        Biker_Count = Bikers.Length;
        for (int i = 0; i < Biker_Count; i++)
        {
            Positions[i] = Bikers[i].transform.position.z;
            print("Here Is : Enemy[" + i + "] Position Is: " + Positions[i]);
        }
       
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        Distance_From_Bikes();

	}

    public void Distance_From_Bikes()
    {
       for(int i = 0; i < Biker_Count; i++)
        {

        }
    }
}
