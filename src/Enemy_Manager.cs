/*
 * Spawns copies of _New__Enemy ahead of a given position, at most one every Spawn_Interval
 * seconds. Start also sets timeScale to 0, and the game stays paused until something such as
 * IngameStore.disableStore sets it back to 1.
 */
using UnityEngine;

public class Enemy_Manager : MonoBehaviour
{
    float Last_Spawn_Time;
    public GameObject _New__Enemy;
    float Spawn_Interval = 3.0f;
    // Use this for initialization
    void Start()
    {
        Last_Spawn_Time = Time.time;
        Time.timeScale = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// rand is 0–19, since the integer Random.Range excludes its upper bound. From x 24, z 100 the
    /// spawn lands at x 24–43, z 250, and the bike's own x clamp then pulls it back to 34.8407.
    /// Calls inside the interval do nothing.
    /// </summary>
    public void New_Enemy(Vector3 enim_position)
    {
        print("new enemy should come");
        int rand = Random.Range(0, 20);
        if(Time.time> Last_Spawn_Time + Spawn_Interval)
        {
            Instantiate(_New__Enemy, new Vector3(enim_position.x + rand, enim_position.y,enim_position.z + 150.0f), Quaternion.identity);
            Last_Spawn_Time = Time.time;
        }

    }

    /// <summary>
    /// Same as New_Enemy but 200 ahead; both share Last_Spawn_Time, so one call can block the
    /// other.
    /// </summary>
    public void Send_New_Enemy(Vector3 enim_position)
    {
        print("new enemy should come");
        int rand = Random.Range(0, 20);
        if (Time.time > Last_Spawn_Time + Spawn_Interval)
        {
            Instantiate(_New__Enemy, new Vector3(enim_position.x + rand, enim_position.y, enim_position.z + 200.0f), Quaternion.identity);
            Last_Spawn_Time = Time.time;
        }
            
    }
}
