/*
 * Drives one enemy biker. In Killing mode it moves forward at Speed, and after SlowDown it drops
 * that speed in 4-unit steps down to 20. In the two racing modes it raises Enim_Racing_Speed on a
 * timer by a step that depends on the level, capped at Enim_Max_Racing_Speed. Private handlers
 * such as Lane_Move, SlowDown and MoveFast only set flags or speeds, and Update acts on them each
 * frame, keeping x between 24 and 34.8407. Bat or leg hits cut Health, and at zero Enim_Die slows
 * the bike and destroys it 4.5 s later; the level then decides between a win and a replacement
 * enemy. Every deferred action runs through After_Delay, which picks its action from an integer
 * type code.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Bike_AI : MonoBehaviour
{
    /// <summary>
    /// Killing moves the bike by Speed; Double_Racing and Multi_Racing move it by
    /// Enim_Racing_Speed. Double_Racing also broadcasts Disable_Colliders at Start.
    /// </summary>
    public enum Mode_Type
    {
        Killing,Double_Racing,Multi_Racing
    }
    //Variables

    public float Speed;
    /// <summary>
    /// When Update finds this ceiling exceeded, it clamps the speed to it and, on levels 0–5,
    /// queues a Slow_Me 4 s later.
    /// </summary>
    public float Enim_Max_Racing_Speed = 45.0f;
    public float Enim_Racing_Speed;
    /// <summary>
    /// Seconds between the 4-unit Speed cuts in Killing mode while Reduce_Speed is set.
    /// </summary>
    public float Next_Time = 1.0f;
    /// <summary>
    /// Seconds between racing speed increases.
    /// </summary>
    public float Racing_Next_Time = 2.0f;
    public float Health = 100.0f;
    /// <summary>
    /// With Health 100 and damage 50, two bat or leg hits kill the bike; the slider shows
    /// Health/100, so one hit leaves it at 0.5.
    /// </summary>
    public float Damage_Amount = 50.0f;
    /// <summary>
    /// Time stamps for the two timers; Start sets both to the current time, so the first cut or
    /// increase waits a full interval.
    /// </summary>
    float Last_Reduce_Time;
    float Last_Racing_Time;
    float _Current_Axis;

	//AUdio Clips
    public AudioClip Hit_Sound;
	public AudioClip Die_Sound;
    public AudioClip Horn_Sound;
	//GameObjects
	public Animation Anim;
    public GameObject In_Game_GUI;
    public GameObject _Player;
    public GameObject Kill_Ticker;
    public UISlider Enim_Health;
    public GameObject Call_New__Enemy;
    public GameObject _Distance_Go;
    public GameObject Game_Won_P;
 
	//BoxColliders
	public BoxCollider _Collider;
	/// <summary>
	/// Enabled only while a Punch or Kick animation plays; After_Delay types 3 and 4 turn these off
	/// after 1 s and 0.5 s.
	/// </summary>
	public BoxCollider Find_Child;		//Punch Collider
	public BoxCollider _Find_Foot;		//Foot Collider

    //Distance 
    public bool Now_Calculate_Distance;
    public float Distance;

    //Bools
    public bool Only_Once;
    /// <summary>
    /// When true, a lane change toward that side is not taken and the other side is tried.
    /// </summary>
    public bool _Car_Is_At_Left;
    public bool _Car_Is_At_Right;
	public bool _Move_Right;
	public bool _Move_Left;
    bool Reduce_Speed;
    bool Change_Lane;
    /// <summary>
    /// Set to 1 at x 34.8407 and 4 at x 24; a left move adds 1 and a right move subtracts 1, so the
    /// middle lanes come only from this count.
    /// </summary>
    public int Current_Lane;
    //
    public int AI_Car_Hit_Count;
	/// <summary>
	/// Raised in Enim_Die; the level 0–3 win only fires when it equals 1.
	/// </summary>
	int enimycount = 0;
    public int _Level;
    //
    bool Biker_Died = false;
    /// <summary>
    /// True while alive and false after Enim_Die; Find_Distance.Check only reads positions of
    /// bikers where it is true.
    /// </summary>
    public bool Not_To_Use;
    /// <summary>
    /// Racing movement runs only while this is true.
    /// </summary>
    public bool Stop_Biker;
    public bool Now_I_Am_Died;
    //Game_Over For Rocket
    public GameObject Game_Over_By_Rocket;
    public GameObject Open_The_Level;
    public Mode_Type Mode_Is;

	/// <summary>
	/// Start looks up scene objects by name and tag, so Distance_Calculation must exist before
	/// Get_GO is called. Find_Distance then tracks this bike as Enemy, and each bike that starts
	/// later replaces it.
	/// </summary>
	void Start()
	{

        Game_Over_By_Rocket = GameObject.Find("Game_Over");
        Not_To_Use = true;
        Stop_Biker = true;
		Now_I_Am_Died = false;

        Open_The_Level = GameObject.Find("Level_Up");
        _Level = GameController.Instance.SelectedLevel;

        AI_Car_Hit_Count = 0;
        Now_Calculate_Distance = false ;
        
        Last_Reduce_Time = Time.time;
        Last_Racing_Time = Time.time;
        
        In_Game_GUI = GameObject.FindGameObjectWithTag("game_gui");

        Enim_Health.value = 1.0f;
        _Collider = GetComponent<BoxCollider>();
        _Collider.enabled = true;
        Call_New__Enemy = GameObject.Find("Enemy_Manager");
        _Player = GameObject.FindGameObjectWithTag("Player");

        _Distance_Go = GameObject.Find("Distance_Calculation");
        _Distance_Go.gameObject.GetComponent<Find_Distance>().Get_GO(this.gameObject);

        if(Mode_Is == Mode_Type.Double_Racing)
        {
            // Reaches this object and its children; Front_Speed_Check answers by disabling its box
            // collider, so MoveFast is not triggered in this mode.
            this.BroadcastMessage("Disable_Colliders", SendMessageOptions.DontRequireReceiver);
        }
	}
	
	// Update is called once per frame
	void Update ()
    {

        // The lane is set from position only at the two exact edge values.
        if (this.transform.position.x == 24)
        {
            Current_Lane = 4;
        }

        if (this.transform.position.x == 34.8407f)
        {
            Current_Lane = 1;
        }
        if (Mode_Is == Mode_Type.Killing)
        {
            // Example: Speed 35 drops to 31, 27, 23 and then 19 at Next_Time intervals; the 19 is
            // raised to 20 and Reduce_Speed is cleared.
            if (Reduce_Speed)
            {
                if (Speed > 20.0f && Time.time > Last_Reduce_Time + Next_Time)
                {
                    Last_Reduce_Time = Time.time;
                    Reduce();

                }

                if (Speed <= 20.0f)
                {
                    Reduce_Speed = false;
                    Speed = 20.0f;
                }
            }

            this.transform.Translate(0.0f, 0.0f, Time.deltaTime * Speed);
        }

        // The clamp runs after all movement, so lane drift and translation cannot carry the bike
        // past either edge.
        if(this.transform.position.x> 34.8407f)
        {
            Vector3 lane_move = this.transform.position;
            lane_move.x = 34.8407f;
            this.transform.position = lane_move;
        }
        
        if (this.transform.position.x< 24.0f)
        {
            Vector3 lane_move = this.transform.position;
            lane_move.x = 24.0f;
            this.transform.position = lane_move;
        }

        //Double Racing Mode////////
        if (Mode_Is == Mode_Type.Double_Racing || Mode_Is == Mode_Type.Multi_Racing)
        {

            // Example on level 3: 44 + 2 = 46 is clamped to 45, and 4 s later Slow_Me brings it to
            // 37.5. Each increase that goes past the ceiling queues another slowdown.
            if (Enim_Racing_Speed > Enim_Max_Racing_Speed)
            {

                Enim_Racing_Speed = Enim_Max_Racing_Speed;
                if (_Level >= 0 && _Level <= 5)
                {
                    StartCoroutine(After_Delay(4.0f, 5));
                }
            }

            // Every Racing_Next_Time seconds the speed rises by 2 on levels 0–5, by 3 on levels
            // 6–10 and by 4 otherwise; on level 7 a start of 30 becomes 33 after 2 s and 36 after
            // 4 s.
            if(Time.time> Last_Racing_Time + Racing_Next_Time )
            {
                Last_Racing_Time = Time.time;
                if (_Level >= 0 && _Level <= 5)
                {
                    Enim_Racing_Speed = Enim_Racing_Speed + 2.0f;
                }
                else if (_Level >= 6 && _Level <= 10)
                {
                    Enim_Racing_Speed = Enim_Racing_Speed + 3.0f;
                }
                else
                {
                    Enim_Racing_Speed = Enim_Racing_Speed + 4.0f;
                }
                
            }

            if (Stop_Biker)
            {
                this.transform.Translate(0, 0,Enim_Racing_Speed * Time.deltaTime);
            }
		}

        if (_Move_Left)
        {
            // The target is 2.5 units away each frame, so the step is capped by 6 units per
            // second; the bike drifts until After_Delay type 2 or 6 clears the flag after 0.5 s,
            // about 3 units.
            transform.position = new Vector3(Mathf.MoveTowards(transform.position.x,
                                            transform.position.x - 2.5f, Time.deltaTime * 6),
                                          transform.position.y, transform.position.z);
        }
        if (_Move_Right)
        {
            transform.position = new Vector3(Mathf.MoveTowards(transform.position.x,
                                            transform.position.x + 2.5f, Time.deltaTime * 6),
                                          transform.position.y, transform.position.z);
        }

        // Only_Once allows one lane decision for each Lane_Move. Left is tried before right. If
        // both sides are blocked, nothing is cleared and the check repeats on each frame.
        if (Change_Lane && Only_Once)
        {
           // Lane 1 is the x 34.8407 edge, so left is the only way out.
           if (Current_Lane == 1 && !_Car_Is_At_Left)
            {
                _Move_Left = true;
                Current_Lane+=1;
                StartCoroutine(After_Delay(0.5f,2));
                Only_Once = false;
            }

            else if(Current_Lane == 2)
            {
                if (!_Car_Is_At_Left)
                {
                    _Move_Left = true;
                    StartCoroutine(After_Delay(0.5f, 2));
                    Current_Lane += 1;
                    Only_Once = false;
                }

                else if(!_Car_Is_At_Right)
                {
                    _Move_Right = true;
                    StartCoroutine(After_Delay(0.5f, 6));
                    Current_Lane -= 1;
                    Only_Once = false;
                }
            }

            else if (Current_Lane == 3)
            {
                if (!_Car_Is_At_Left)
                {
                    _Move_Left = true;
                    StartCoroutine(After_Delay(0.5f, 2));
                    Current_Lane += 1;
                    Only_Once = false;
                }

                else if (!_Car_Is_At_Right)
                {
                    _Move_Right = true;
                    StartCoroutine(After_Delay(0.5f, 6));
                    Current_Lane -= 1;
                    Only_Once = false;
                }
            }

            else if(Current_Lane == 4 && !_Car_Is_At_Right)
            {
              _Move_Right = true;
              StartCoroutine(After_Delay(0.5f, 6));
               Current_Lane -= 1;
                Only_Once = false;
            }

        }
        // Speed falls from the 5 set in Enim_Die by 0.15 each frame and reaches 0 after 34 frames.
        if(Biker_Died)
        {
            Enim_Racing_Speed = Mathf.Max(Enim_Racing_Speed - 0.15f, 0.0f);
        }

    }

    /// <summary>
    /// At or above the ceiling, or between 30 and 50, the speed drops by 10; otherwise it is
    /// halved. The result is floored at 25, so 45 becomes 35, while 28 halves to 14 and is raised
    /// to 25.
    /// </summary>
    public void I_Am_Hit_Slow_Down()
    {
        if (Enim_Racing_Speed >= Enim_Max_Racing_Speed)
        {
            Enim_Racing_Speed -= 10.0f ;
        }
        else if (Enim_Racing_Speed > 30 && Enim_Racing_Speed < 50.0f)
        {
            Enim_Racing_Speed -= 10.0f;
        }
        else
        {
            Enim_Racing_Speed -= Enim_Racing_Speed / 2;
        }

        if(Enim_Racing_Speed < 25.0f)
        {
            Enim_Racing_Speed = 25.0f;
        }
    }

    /// <summary>
    /// Slow_Me checks only the starting value, so 30 ends at 22.5, below 25.
    /// </summary>
    void Slow_Me()
    {
        if(Enim_Racing_Speed > 25.0f)
        {
            Enim_Racing_Speed -= 7.5f;
        }
    }

    void Lane_Move()
    {
        
        Change_Lane = true;
        Only_Once = true;

    }

	void SlowDown()
	{
		Reduce_Speed = true;
	}

	/// <summary>
	/// Sets Speed 15 above the player's current speed, so the bike pulls ahead; Front_Speed_Check
	/// sends this when the Player enters its trigger.
	/// </summary>
	void MoveFast()
	{
		Speed = 15.0f + _Player.GetComponent<player_controls> ().player_speed;
	}

	void Reduce()
	{
		Speed -= 4.0f;
	}

    void OnCollisionEnter(Collision hit)
    {
        
        if(hit.collider.tag == "Rocket")
        {
            Anim.Play("die");
        }

        if (hit.collider.tag == "AI_car")
        {
            AI_Car_Hit_Count++;
            if (AI_Car_Hit_Count == 5 && _Level >= 0 &&_Level<=5)
            {
                Anim.Play("die");
                Enim_Racing_Speed = 0.0f;
                // Type 7 restores drive_loop and a full health bar after 2 s. Enim_Racing_Speed
                // stays 0 until the timer starts raising it again.
                StartCoroutine(After_Delay(2.0f, 7));
                AudioSource.PlayClipAtPoint(Die_Sound, Camera.main.transform.position);
                AI_Car_Hit_Count = 0;
                Enim_Health.value = 0.0f;
            }
        }
       
    }

    /// <summary>
    /// A fatal hit returns early, so it skips the counterattack and rocket checks below.
    /// </summary>
    void OnTriggerEnter(Collider hit)
    {
        if (hit.GetComponent<Collider>().tag == "Bat" || hit.GetComponent<Collider>().tag == "Hero_Leg")
        {
            Anim.Play("Hit");

            AudioSource.PlayClipAtPoint(Hit_Sound, Camera.main.transform.position);
           
            Health = Health - Damage_Amount;
            Enim_Health.value = Health / 100;

            if (Health <= 0)
            {

                Enim_Die();
                BlastingEffects();
                // The 4 s delay of type 8 ends before Enim_Die's 4.5 s Destroy, which would also
                // end this coroutine.
                if(_Level <= 3 &&  enimycount ==1)
                {
					_Player.SendMessage("PlayWinAnimation" , SendMessageOptions.DontRequireReceiver);
                    StartCoroutine(After_Delay(4.0f, 8));

                    Kill_Ticker.SetActive(true);

                }

                if (_Level >= 4 &&  _Level <=5)
                {
                    // Enemy_Manager allows at most one spawn in each 3 s.
                    Call_New__Enemy.GetComponent<Enemy_Manager>().New_Enemy(transform.position);
                    
                }
                return;
            }
        }

        //Player Punch And Kick Hits___________________________

        if(!Now_I_Am_Died)
        {
          // The punch enables Find_Child for 1 s and the kick enables _Find_Foot for 0.5 s; both
          // are skipped once the bike is dead.
          if (hit.GetComponent<Collider>().name == "right_collider")
          {
            Find_Child.enabled = true;
            Anim.Play("Punch");

             StartCoroutine(After_Delay(1.0f, 3));
          }
        

          if (hit.GetComponent<Collider>().name == "left_collider")
          {
             _Find_Foot.enabled = true;
             Anim.Play("Kick");

             StartCoroutine(After_Delay(0.5f, 4));
          }
        }
        //Rocket Hit
        if(hit.GetComponent<Collider>().tag == "Rocket")
        {
            Anim.Play("die");
            AudioSource.PlayClipAtPoint(Die_Sound, Camera.main.transform.position);
            // The 4 s game over of type 1 runs before this 4.5 s Destroy.
            Destroy(this.gameObject, 4.5f);
            Game_Over_By_Rocket.GetComponent<Game_Over>().Die_With_Rocket();
            
            StartCoroutine(After_Delay(4.0f, 1));
        }
    }

    /// <summary>
    /// Enim_Die disables the main collider and clears Not_To_Use, which drops the bike from
    /// Find_Distance's updates. It then plays die at 0.55 speed and sets speed 5 for the per-frame
    /// decay in Update.
    /// </summary>
    public void Enim_Die()
    {
		enimycount ++ ;
        Biker_Died = true;

        _Collider.enabled = false;
        Now_I_Am_Died = true;
        Not_To_Use = false;
        Anim.Stop("Kick");
        Anim.Stop("Punch");
        print("Colliders are Disabled And Animations are stoped");
        Anim.Play("die");
        Enim_Racing_Speed = 5;
        
        foreach (AnimationState ani in Anim)
        {
            ani.speed = 0.55f;
        }

        if (GameController.Instance != null)
        {
            GameController.Instance.soundController.bikeAccident();
        }

        Destroy(this.gameObject,4.5f);
        
    }

    /// <summary>
    /// After_Delay types: 1 game over, 2 and 6 end a lane change, 3 and 4 turn off the punch and
    /// foot colliders, 5 Slow_Me, 7 recovery after the AI car crash, 8 level won.
    /// </summary>
    IEnumerator After_Delay(float sec , int type)
    {
        yield return new WaitForSeconds(sec);

        if(type == 1)
        {
            Time.timeScale = 0.0f;
            GameController.Instance.soundController.resetAudioSource(); 
            In_Game_GUI.GetComponent<InGameGUI>().Game_Over();
        }

        else if (type == 2)
        {
            Change_Lane = false;
            _Move_Left = false;
            _Move_Right = false;
        }

        else if (type == 3)
        {
            Find_Child.GetComponent<BoxCollider>().enabled = false;
        }

        else if (type == 4)
        {
            _Find_Foot.GetComponent<BoxCollider>().enabled = false;
        }
        else if (type == 5)
        {
                Slow_Me();
        }
        else if (type == 6)
        {
            Change_Lane = false;
            _Move_Left = false;
            _Move_Right = false;
        }
        else if(type == 7)
        {//I_am_hit type 7
            Anim.Play("drive_loop");
            Enim_Health.value = 1.0f;
        }
        else if(type == 8)
        {
            GameController.Instance.soundController.resetAudioSource();
            Game_Won_P.GetComponent<Game_Won>().Show();
            Kill_Ticker.SetActive(false);
            Time.timeScale = 0.0f;
        }

    }

    /// <summary>
    /// Frees every Rigidbody constraint and applies an upward impulse of 100, so the wrecked bike
    /// is thrown into the air; the object must have a Rigidbody.
    /// </summary>
    void BlastingEffects()
    {
        Rigidbody _rigid = this.transform.GetComponent<Rigidbody>();
        _rigid.constraints = RigidbodyConstraints.None;
        _rigid.AddForce(new Vector3(0, 100, 0), ForceMode.Impulse);
        Debug.Log("Adding Force In y direction");
    }
}
