/*
 * Runs a timed start-up sequence: element 0 after 0.5 seconds, elements 1 and 2 one second later,
 * then hides the loading panel two seconds after that.
 */
using UnityEngine;


	public class StartUpLoadingScreen : MonoBehaviour {
	public GameObject[] loadingScreen;
	
	
	public GameObject ref_LoadingPanel;
	
	void  Start (){
		Invoke("EnableTitle",0.5f);
		
	}
	
	void  EnableTitle (){
		CancelInvoke("EnableTitle");
		loadingScreen[0].SetActive(true);
		Invoke("EnableLoading",1);
		
	}
	
	
	void  EnableLoading (){
		CancelInvoke("EnableLoading");
		loadingScreen[1].SetActive(true);
		loadingScreen[2].SetActive(true);
		Invoke("LoadingStage",2);
	}
	
	
	void  LoadingStage () {
		CancelInvoke("LoadingStage");
		ref_LoadingPanel.SetActive(false);

	}
	
}
