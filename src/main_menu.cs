/*
 * Draws a scaled two-button menu that stores the chosen mode in the static game_mode, 1 for the
 * first button and 2 for the second, then loads the level scene.
 */
using UnityEngine;

public class main_menu : MonoBehaviour {
	
	public static int game_mode;
	
	
	
	private float native_width = 1280;
	private float native_height = 800;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnGUI(){
		float scale_x = Screen.width / native_width;
		float scale_y = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(scale_x,scale_y,1));
		
		
		if(GUI.Button(new Rect(100,100,200,200),"1 Way")){
			game_mode = 1;
			Application.LoadLevel("level");
			
		}
		
		if(GUI.Button(new Rect(400,100,200,200),"2 Way")){
			game_mode =2;
			Application.LoadLevel("level");
		}
		
	}
	
}
