using UnityEngine;

public class Game_Over : MonoBehaviour
{

    // Use this for initialization
    public GameObject Rocket_Die_Ticker;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Shows the rocket death message; the actual game over follows from the caller's delayed type
    /// 1 call.
    /// </summary>
    public void Die_With_Rocket()
    {
        print("it is died with rocket");
        Rocket_Die_Ticker.SetActive(true);
    }
}
