/*
 * Draws a two-button picker on a 1280x800 layout scaled to the screen: Play loads the car
 * selection scene, and Desert stores track 1 in the static track_selected and loads the level
 * scene.
 */
using UnityEngine;


public class location_selection : MonoBehaviour {
	
	public static int track_selected;
	
	private float native_width = 1280;
	private float native_height = 800;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		float scale_x = Screen.width / native_width;
		float scale_y = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(scale_x,scale_y,1));
		
		if(GUI.Button(new Rect(900,650,150,100),"Play")){
			Application.LoadLevel("car_selection");	
		}
		if(GUI.Button(new Rect(200,300,150,100),"Desert")){
			track_selected = 1;
			Application.LoadLevel("level");	
		}
		
	}
	
}
