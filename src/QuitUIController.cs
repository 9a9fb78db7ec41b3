/*
 * Handles the exit dialog. Yes quits the application, No restores the main menu and hides the exit
 * menu, and the remaining buttons open store pages through Application.OpenURL.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour
{
	GameObject ads_obj;
	public GameObject mainMenu;
	public GameObject exitMenu;
	void Awake()
	{
		ads_obj = GameObject.FindGameObjectWithTag ("ad_manager");
	}
	void OnEnable()
	{
	}
	public void YesPressed()
	{
		// Application.Quit has no effect when running inside the Unity editor.
		Application.Quit();
	}
	
	public void NoPressed()
	{
		mainMenu.SetActive(true);
		exitMenu.SetActive(false);
	}
	public void MoreGamesPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Zennetor+Technology+Group");
	}
	public void RateUsPressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=");
	}
	public void Game1Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.gunners.battelfield.freegames");
	}
	public void Game2Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.army.convoy.ambush.attack");
	}
	public void Game3Pressed()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.tank.war.revolution3d");
	}

}
