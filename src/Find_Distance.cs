/*
 * Measures the z gap between the player and the leading enemy, shows it on screen and decides how
 * the race ends. Above level 5 the leader is the largest z among living bikers; Check collects
 * these in LateUpdate, the array is sorted, and the next Update reads its last slot. Otherwise it
 * uses the Enemy registered through Get_GO. The race is won when the gap exceeds
 * Distance_To_Beat_Enim, lost when it falls below -To_Beat_player, and won by killing when no
 * Enemy-tagged object is left. Every ending sets stopCalling first, so only one ending is started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Find_Distance : MonoBehaviour
{
    public GameObject Player;
    public GameObject Enemy;
    public GameObject Enemy_Manage;
    public GameObject Player_Die;
    public GameObject Game_Won;
    public GameObject Distance_Ticker;
    /// <summary>
    /// Positive gap the player must reach to win; To_Beat_player is how far ahead the enemy may get
    /// before game over.
    /// </summary>
    public float Distance_To_Beat_Enim;
    public float To_Beat_player;
    public UILabel Distance_Ticker_Label;
    public Text Print_Distance;
    float Player_Axis;
    float Enemy_Axis;
    float Distance;
    public int Level_Is;
    public int Died_Bikers;
    public GameObject[] All_Bikers;
    public float[] Bikes_Position;
    public bool Is_Empty;
    public GameObject Beaten_Player_With_Distance;
    bool stopCalling;
    

    void Start()
    {
        All_Bikers = GameObject.FindGameObjectsWithTag("Enemy");
        Level_Is = GameController.Instance.SelectedLevel;
        // Check resizes the array to the bikers found on each frame.
        Bikes_Position = new float[All_Bikers.Length];
    }

    void Update()
    {
        Player_Axis = Player.transform.localPosition.z;
        // On the first frame of a level above 5 no LateUpdate has run yet, so the slot is still
        // the initial 0.
        if(Level_Is > 5)
        {
            Enemy_Axis = Bikes_Position[Bikes_Position.Length - 1];
        }
        else if (Enemy != null)
        {
            Enemy_Axis = Enemy.transform.localPosition.z;
        }
        // Positive means the player is ahead: player z 500 and enemy z 450 give 50, shown in
        // green.
        Distance = Player_Axis - Enemy_Axis ;
        Show_Distance();
        
    }

    void LateUpdate()
    {
        if (Level_Is > 5)
        {
            Check();
            // Sorting after the fill puts the largest z last for the next Update to read.
            System.Array.Sort(Bikes_Position);
        }
    }

    void Check()
    {
        All_Bikers = GameObject.FindGameObjectsWithTag("Enemy");
        // A destroyed biker's slot goes, so its last z cannot stay the leader; with none left the
        // last gap stays until the kill win.
        if (All_Bikers.Length > 0)
        {
            System.Array.Resize(ref Bikes_Position, All_Bikers.Length);
        }
        for (int i = 0; i < All_Bikers.Length; i++)
        {
            // Dead bikers are skipped, so their slots keep whatever value sorting left there.
            if (All_Bikers[i].GetComponent<Enemy_Bike_AI>().Not_To_Use)
            {
                if (All_Bikers[i] != null)
                {
                    Bikes_Position[i] = All_Bikers[i].transform.position.z;
                }
                if (All_Bikers[i] == null)
                {
                    Is_Empty = true;
                }
                else
                {
                    Is_Empty = false;
                }
            }
     
        }
        // Only empty of Enemy-tagged objects counts here; the Level_Is check repeats the one in
        // LateUpdate.
        if(Level_Is > 5 && All_Bikers.Length <=0 && !stopCalling)
        {
            stopCalling = true;
            print("all bikers are destroyed");
            Game_Won_Player_By_Killing();
        }
    }

    public void Get_GO(GameObject go)
    {
        Enemy = go;
    }

    /// <summary>
    /// Pauses time, sends Change_Win to the player and opens InGameGUI's game-over screen.
    /// </summary>
    public void _Game_Over()
    {
        Time.timeScale = 0.0f;
        Player.SendMessage("Change_Win");
        Player_Die.GetComponent<InGameGUI>().Game_Over();
    }

    public void Game_Won_Player()
    {
        GameController.Instance.soundController.resetAudioSource(); 
        Player.SendMessage("PlayWinAnimation");
        // Invoke runs on scaled time, so the message shows 3 s later only while the game is
        // running.
        Invoke("OppeonetBeaten", 3f);
    }


    void disableGameOverText()
    {
        Beaten_Player_With_Distance.SetActive(false);
    }

    void OppeonetBeaten()
    {
        // The label shows the win threshold, not the measured gap.
        Distance_Ticker_Label.text = "You Have beat your Opponent " +Distance_To_Beat_Enim + ".m";
        Distance_Ticker.SetActive(true);
        StartCoroutine(Show_Game_Won(4.0f));
    }

    public void Game_Won_Player_By_Killing()
    {
        Player.SendMessage("PlayWinAnimation");
        Distance_Ticker_Label.text = "You Have Killed all your Opponents";
        Distance_Ticker.SetActive(true);
        StartCoroutine(Show_Game_Won(4.0f));
    }

    public void Death_Count()
    {
        Died_Bikers+=1;
    }


    void RaceWinByDist()
    {
        Game_Won_Player();
    }

    public void Show_Distance()
    {
        // The sign is dropped and the cast truncates, so -12.7 is shown as red 12.
        if(Distance < 0)
        {
            Print_Distance.color = Color.red;
            Print_Distance.text = "" + (int)-Distance;
        }
        else
        {
            Print_Distance.text = "" + (int)Distance;
            Print_Distance.color = Color.green;
        }

        // stopCalling makes the race's end, a loss or a win, start only once even though this runs
        // every frame.
        if (Distance < -To_Beat_player)
        {
            if (stopCalling)
            {
                return;
            }
            Beaten_Player_With_Distance.SetActive(true);
            GameController.Instance.soundController.resetAudioSource(); 
            GameController.Instance.soundController.PlayGameOver();
            Invoke("disableGameOverText", 2.5f);
            StartCoroutine(The_Game_Is_Over(4.0f));
            stopCalling = true;
            return;
        }

        else if (Level_Is > 3 && Level_Is < 6)
        {
            if (Distance > -60)
            {
                Enemy.GetComponent<Enemy_Bike_AI>().Now_Calculate_Distance = true;
            }

            if (Distance < -60 && !Enemy.GetComponent<Enemy_Bike_AI>().Now_Calculate_Distance)
            {
                Print_Distance.text = "Chase the Biker ";
            }
        }

        if (Distance > Distance_To_Beat_Enim && !stopCalling)
        {
            stopCalling = true;
            RaceWinByDist();
        }
        // With the player 1–2 ahead, the enemy is set 4 faster than the player, for example 44
        // when the player is at 40, so it passes again.
        if(Distance >= 1 && Distance <= 2 && Enemy != null)
        {
            Enemy.GetComponent<Enemy_Bike_AI>().Enim_Racing_Speed =  Player.GetComponent<player_controls>().player_speed + 4.0f;
        }

    }

    /// <summary>
    /// Waits 4 s so the win animation and label can play, then pauses and shows the win panel.
    /// </summary>
    IEnumerator Show_Game_Won(float sec)
    {
        yield return new WaitForSeconds(sec);
        Time.timeScale = 0.0f;
        Game_Won.GetComponent<Game_Won>().Show();
    }

    IEnumerator The_Game_Is_Over(float sec)
    {
        yield return new WaitForSeconds(sec);
        _Game_Over();
        Beaten_Player_With_Distance.SetActive(false);
    }
}
