using UnityEngine;

/// <summary>
/// Race HUD. While active it measures the player's ride: the distance, the part ridden at high speed,
/// the part ridden on the oncoming side in two-way mode, and the AI cars passed close beside.
/// call_game_end turns them into the win panel's rewards.
/// </summary>
public class InGameGUI : MonoBehaviour {

	public static int control_modes;

	public float distance_travelled;
	public float hs_dis_travelled;
	public float op_dir_dis;
	public int close_overtakes;
	public int[] cashier = new int[4];
	public int final_cash;

	public float high_speed = 50f;
	// Lanes left of this x carry the oncoming traffic.
	public float oncoming_side_x = 29.42f;
	public float close_call_gap = 3f;
	public GameObject game_over_panel;

	GameObject player;
	float last_z;

	void Start () {
		player = GameObject.FindGameObjectWithTag ("Player");
		last_z = player.transform.position.z;
	}

	void Update () {
		Vector3 at = player.transform.position;
		float ridden = at.z - last_z;
		if (ridden > 0) {
			distance_travelled += ridden;
			if (player.GetComponent<player_controls> ().player_speed >= high_speed)
				hs_dis_travelled += ridden;
			if (main_menu.game_mode == 2 && at.x < oncoming_side_x)
				op_dir_dis += ridden;
			foreach (GameObject car in GameObject.FindGameObjectsWithTag ("AI_car")) {
				Vector3 car_at = car.transform.position;
				if (last_z < car_at.z && at.z >= car_at.z && Mathf.Abs (car_at.x - at.x) <= close_call_gap)
					close_overtakes++;
			}
		}
		last_z = at.z;
	}

	/// <summary>
	/// 1 $ per 10 m ridden, 20 $ per close call, 1 $ per 5 m at high speed and per 5 m on the oncoming
	/// side.
	/// </summary>
	public void call_game_end () {
		cashier[0] = (int)(distance_travelled / 10);
		cashier[1] = close_overtakes * 20;
		cashier[2] = (int)(hs_dis_travelled / 5);
		cashier[3] = (int)(op_dir_dis / 5);
		final_cash = cashier[0] + cashier[1] + cashier[2] + cashier[3];
	}

	public void Game_Over () {
		game_over_panel.SetActive (true);
	}
}
