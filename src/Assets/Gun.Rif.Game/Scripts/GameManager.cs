/*
 * Passes UI button presses on to the gun through GunHanddle.Instance and keeps the count and
 * target labels current each frame. It also freezes time at the end of a level, reloads scenes and
 * unlocks levels.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	public static GameManager Instance;

	private string countdown;

	public Text TimeTaken,Totalkilled,Target;

	public bool zoomflag;
	void Awake(){
	
		Instance = this;
		
	}
	
	void Start () {

		zoomflag = false;
	
	}
	
	void Update () {

		Totalkilled.text = ScoreManager.Instance.TargerCount.ToString ();
		Target.text = LevelManager.Instance.LevelTarget.ToString ();

	
	}
	
	/// <summary>
	/// Freezes scaled time, then copies the final values into the result labels; GameWin does the
	/// same.
	/// </summary>
	public void GameOver()
	{
		Debug.Log("Game Over ad");
		
		Time.timeScale = 0;

		UpdateResults();
	}
	
	public void GameWin()
	{
		Debug.Log("Game win ad");
		
		Time.timeScale = 0;


		UpdateResults ();
		
	}

	public void Home()
	{
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	public void Restart()
	{
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void Next()
	{
		Time.timeScale = 1;
		// Uses the same unlock rule as GUIManager's Next button: the saved level rises by one only
		// while it is below the current scene index.
		if (PlayerPrefs.GetInt("Level") < Application.loadedLevel)
			PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);

		Application.LoadLevel(Application.loadedLevel+1);
	}

	public void UpdateResults()
	{
		// Shows the seconds still left on the timer, not the seconds used.
		TimeTaken.text = TimeManager.Instance.Timer.ToString ();
		Totalkilled.text = ScoreManager.Instance.TargerCount.ToString ();
		Target.text = LevelManager.Instance.LevelTarget.ToString ();

	}

	public void Fire()
	{
		GunHanddle.Instance.Shoot ();
	}


	public void Zoom()
	{	
		// GUIManager reads this flag to decide whether to draw the zoom adjust buttons.
		zoomflag = !zoomflag;
		GunHanddle.Instance.Zoom ();
	}

	public void Reload()
	{
		GunHanddle.Instance.Reload ();
	}

	public void Holdbreath()
	{
		GunHanddle.Instance.HoldBreath (0);
	}

	public void Zoomin()
	{
		GunHanddle.Instance.ZoomAdjust (1);
	}

	public void Zoomout()
	{
		GunHanddle.Instance.ZoomAdjust (-1);
	}

}
