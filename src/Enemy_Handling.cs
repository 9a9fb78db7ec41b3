/*
 * At Start, turns on extra enemy bikes by the selected level: one more on levels 6–7, two on 8–14
 * and three on 15–20; other levels leave the scene unchanged.
 */
using UnityEngine;


public class Enemy_Handling : MonoBehaviour {

    public int Level;
    public GameObject Bike_2;
    public GameObject Bike_3;
    public GameObject Bike_4;


    void Start()
    {
        Level = GameController.Instance.SelectedLevel;
        if (Level > 5 && Level < 8)
        {
            Bike_2.SetActive(true);
        }

        if (Level >= 8 && Level < 15)
        {
            Bike_2.SetActive(true);
            Bike_3.SetActive(true);
        }

        if (Level >= 15 && Level <= 20)
        {
            Bike_2.SetActive(true);
            Bike_3.SetActive(true);
            Bike_4.SetActive(true);
        }
        
    }

    void Update()
    {
	
	}
}
