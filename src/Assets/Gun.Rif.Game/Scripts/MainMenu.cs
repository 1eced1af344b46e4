/*
 * Runs the main menu by switching between the main, level, settings and exit panels. Several of
 * these moves request ads from AdsManager. It also mutes or unmutes audio, and it opens only
 * unlocked levels, based on the saved "Level" value.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class MainMenu : MonoBehaviour {

	public GameObject MainPanel,LevelPanel,Exitpanel,SettingPanel,Soundoff,Soundon;

	public GameObject[] lockimg;
	// Use this for initialization
	void Start () {

		Debug.Log(PlayerPrefs.GetInt("Level"));
	// Hides one lock image per unlocked level, so Level 3 clears indices 0 to 2; with no saved key
	// GetInt returns 0 and nothing is hidden.
	for(int i = 0; i<=PlayerPrefs.GetInt("Level")-1;i++)
		{
			lockimg[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Play()
	{

		LevelPanel.SetActive (true);
		MainPanel.SetActive (false);

		AdsManager.Instance.ShowInterstitial();

	}

	public void exit()
	{

		Exitpanel.SetActive (true);
		MainPanel.SetActive (false);

		AdsManager.Instance.ShowUnityAdd();



	}

	public void yes()
	{
		Application.Quit ();
	}

	public void No()
	{
		MainPanel.SetActive (true);

		Exitpanel.SetActive(false);

		AdsManager.Instance.ShowInterstitial();

	}

	public void Sound()

	{
		if (Soundon.activeInHierarchy) {

			AudioListener.volume = 1;

			Soundoff.SetActive(true);

			Soundon.SetActive(false);

		} 

		else

		{	
		
			AudioListener.volume = 0;
		
			Soundoff.SetActive(false);
		
			Soundon.SetActive(true);

		}
	}

	public void Back()
	{
		MainPanel.SetActive (true);
		LevelPanel.SetActive (false);

		AdsManager.Instance.ShowInterstitial();

	}

	public void SettingBack()
	{
		MainPanel.SetActive (true);
		SettingPanel.SetActive (false);
		AdsManager.Instance.ShowInterstitial();

	}

	public void Setting()

	{   
		// Hides whichever of the main or level panels was showing when settings opened.
		if (MainPanel.activeInHierarchy) {

			SettingPanel.SetActive(true);
			MainPanel.SetActive(false);

		} 

		else{

			SettingPanel.SetActive(true);
			LevelPanel.SetActive(false);

		}
	}

	public void level(int i)
	{
		// Allows scenes up to one past the saved level, so with Level 2 scenes up to 3 load and
		// higher indices do nothing.
		if (i <= PlayerPrefs.GetInt ("Level") + 1) {
			
			Application.LoadLevel(i);
			
		}

	}
	
}
