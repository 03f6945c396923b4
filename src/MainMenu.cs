/*
 * Main menu handlers: Start keeps the screen awake, hides the loading overlay and shows a banner
 * from the Admob-tagged object; Play shows the overlay and loads the next build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
		
	public GameObject loading;
		
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

			loading.SetActive (false);

		GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowBanner ();

	}

	public void Play()
	{
		loading.SetActive (true);
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex + 1);
	}
	public void More()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Garvatia+Mine+Games+Craft");

	}
	public void RateUs()
	{

		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.valralor.car.derby.demolition.crash");
	}
		

	public void Exit()
	{
		Application.Quit ();
	}


}
