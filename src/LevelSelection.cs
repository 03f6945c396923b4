/*
 * Runs the level-select screen. It unlocks level buttons up to saved progress and shows an ad
 * chosen by a counter that rotates across visits. It also pages through four level panels. Scene
 * changes go by build index and switch on the loading overlay. next_button and back_button share
 * the activate index and keep it between 0 and 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class LevelSelection : MonoBehaviour {

	int unlockLevels;
	public GameObject[] Buttons;
	public Sprite Empty;

	public GameObject loading;
	/// <summary>
	/// Static, so it survives scene loads; Start cycles it 0, 1, 2, 0 to choose each visit's ad
	/// source.
	/// </summary>
	public static int adsCounter =0;

	public GameObject[] level_panel;
	/// <summary>
	/// Index of the visible entry in level_panel; starting at 3 means the array needs at least four
	/// panels.
	/// </summary>
	int activate;
	int initialPanel;


	bool check = false;


    void Awake(){
        check = false;
        activate = 3;
        initialPanel = 3;
		unlockLevels = PlayerPrefs.GetInt ("LockLevels");

		// Clamp so the inclusive loop below stays in range: a saved 10 with six buttons becomes 5,
		// unlocking all six; a missing key reads as 0 and unlocks only the first.
		if (unlockLevels >= Buttons.Length) {
			unlockLevels = Buttons.Length - 1;
		}
		Debug.Log (unlockLevels);


		for (int i = 0; i <= unlockLevels; i++) {
			Buttons [i].transform.GetChild (0).GetComponent<Image> ().sprite = Empty;
			Buttons [i].GetComponent<Button> ().interactable = true;
		}
    }
        
    // Use this for initialization
    void Start () {

		// Cycle step 0 falls back in turn: video ad if ready, else the tagged object's
		// interstitial if loaded, else the location-named interstitial.
		if (adsCounter == 0) {
			adsCounter = 1;
			if (Advertisement.IsReady ()) {
				Advertisement.Show ();
			} else if (!Advertisement.IsReady ()) {
				if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable ()) {
					GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
				} else {
					ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.locationFromName ("LevelSelection"));
				}
			}
	} else if (adsCounter == 1) {
			// Step 1 goes straight to the tagged object's interstitial; step 2 uses the
			// location-named one and resets the cycle.
			adsCounter = 2;
			GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();

		} else if (adsCounter == 2) {
			adsCounter = 0;
			ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.locationFromName ("LevelSelection"));
			
		}

    } 
		public void LoadLevel(int buildIndex)
		{
			SceneManager.LoadScene (buildIndex);
			loading.SetActive (true);
		}

		public void BckBtn()
		{
			// Steps back one build index, e.g. from 2 to 1, mirroring MainMenu.Play; an ad then
			// goes through the same fallback chain.
			SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex - 1);
			loading.SetActive (true);
		MyUnityAds ();
		}

	public void MyUnityAds(){

		if (Advertisement.IsReady()) {
			Advertisement.Show();
		} else if (!Advertisement.IsReady()) {
			if (GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().IsInterstitialAvailable()) {
				GameObject.FindGameObjectWithTag ("Admob").GetComponent<AdmobAds> ().ShowInterstitial ();
			} else {
				ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.locationFromName ("LevelSelection"));
			}
		}
	}

    public void next_button()
    {
        // Each branch hides the current panel and shows the one below it; at 0 no branch matches,
        // so paging stops there.
        if (activate == 3)
        {
            level_panel[activate].SetActive(false);
            level_panel[activate - 1].SetActive(true);

            activate = activate - 1;
            

            Debug.Log(activate);
        }
        else if (activate == 2)
        {
            Debug.Log("tick");
            level_panel[activate].SetActive(false);
            level_panel[activate - 1].SetActive(true);

            activate = activate - 1;
        }

        else if (activate == 1)
        {
            Debug.Log("tick");
            level_panel[activate].SetActive(false);
            level_panel[activate - 1].SetActive(true);

            activate = activate - 1;
        }




    }
    /// <summary>
    /// Steps toward higher indices, hiding level_panel[activate] and showing the panel above it.
    /// </summary>
    public void back_button()
    {


        if (activate == 2)
        {
            activate = activate + 1;
            level_panel[activate].SetActive(true);
            level_panel[activate - 1].SetActive(false);
            

            
            Debug.Log(activate);
        }
        else if (activate == 1)
        {
            Debug.Log("tick");
            activate = activate + 1;
            level_panel[activate].SetActive(true);
            level_panel[activate - 1].SetActive(false);
        }

        else if (activate == 0)
        {
            Debug.Log("tick");
            activate = activate + 1;
            level_panel[activate].SetActive(true);
            level_panel[activate - 1].SetActive(false);
        }


    }
}
