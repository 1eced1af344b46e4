/*
 * Counts down a per-scene time limit, shows it as minutes and seconds, and sets GUIManager's
 * shared state to GameOver or GameWin by comparing ScoreManager's count with LevelManager's
 * target.
 */
using UnityEngine;
using UnityEngine.UI;
public class TimeManager : MonoBehaviour {

	public Text Mints,Secs;
	public  static TimeManager Instance = null;	
	private float _Timer;

	private static float mint;

	private static float sec;

	public float Timer {
		get{
			return _Timer;
		}
		set{ 
			_Timer = value;
		}
	}
	
	void Awake(){ 
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
		switch (Application.loadedLevel) {
		case 1:
			Timer = 160;
			break;
		case 2:
			Timer = 120;
			break;
		case 3:
			Timer = 80;
			break;
		case 4:
			Timer = 60;
			break;
		case 5:
			Timer = 40;
			break;
		case 6:
			Timer = 200;
			break;
		case 7:
			Timer = 200;
			break;
		case 8:
		case 9:
		case 10:
			Timer = 200;
			break;
		}

		mint = 0;
		sec = 0;
	}
	
	// Update everyframe
	void Update () {
		// Time.deltaTime is scaled time, so the pause screen's timeScale of 0 stops this
		// countdown.
		Timer -= Time.deltaTime;
		
		Mints.text = Mathf.Floor ( Timer / 60).ToString ("00");
		Secs.text = Mathf.Floor ( Timer % 60).ToString ("00");

		mint = Mathf.Floor ( Timer / 60);
		sec = Mathf.Floor ( Timer % 60);

		// At exactly 0 seconds with the target met, this test fails and the win branch is taken.
		if (Timer <= 0 && ScoreManager.Instance.TargerCount < LevelManager.Instance.LevelTarget ) {

			GUIManager.CurrentState = GUIManager.Game.GameOver;
		}

		else if (Timer >= 0 && ScoreManager.Instance.TargerCount >=  LevelManager.Instance.LevelTarget ) {
			
			GUIManager.CurrentState = GUIManager.Game.GameWin;
		}

	}

	/// <summary>
	/// Adds 5 for each value from 0 up to the last shown minutes and seconds, so 1:30 left gives 10
	/// + 155 = 165. The loops leave mint and sec at -1, so another call before the next Update
	/// returns 0.
	/// </summary>
	public int  Bounus()
	{ 

		int bonus = 0;

		if (mint >= 0 || sec >= 0) {

		while (mint >= 0) {mint--; bonus += 5;}
		while (sec >= 0) {sec--; bonus += 5;}

		}
		return bonus;
	
	}
}
