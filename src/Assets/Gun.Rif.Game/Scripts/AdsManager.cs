/*
 * Passes named placements to the ad service; Awake makes the newest AdsManager the static
 * Instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class AdsManager : MonoBehaviour {

	public static AdsManager Instance;

	void Awake(){
		Instance = this;
	}

	public void ShowInterstitial()
	{
		Advertisement.Show ("interstitial");
	}

	public void ShowUnityAdd()
	{
		Advertisement.Show ("unity");
	}

	public void ShowHeyzappadd()
	{
		Advertisement.Show ("heyzap");
	}

	/// <summary>
	/// Asks for unity, then admob.
	/// </summary>
	public void ShowUnityAddAndAdmob()
	{
		ShowUnityAdd ();
		Advertisement.Show ("admob");
	}
}
