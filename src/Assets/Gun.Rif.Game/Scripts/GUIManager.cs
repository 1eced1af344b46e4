/*
 * Draws the in-game immediate-mode GUI and chooses what to draw from the static CurrentState,
 * which TimeManager sets to GameOver or GameWin. Play shows fire, zoom and pause buttons that call
 * into GameManager. Pause, GameOver and GameWin draw a full-screen texture with replay and home
 * buttons, plus resume on the pause screen or next on the win screen. Each button that leaves a
 * screen sets timeScale back to 1 and the state to Play before it loads a scene.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour {

	public enum Game{
		Play,
		Pause,
		GameOver,
		GameWin
	};

	/// <summary>
	/// Static, so it outlives scene loads; Start sets it back to Play in each new scene.
	/// </summary>
	public static Game CurrentState;

	public static GUIManager Instance;

	public GUIStyle fir,zoom,ZoomIn,ZoomOut,Replay,Home,Next,Resume,Pausebtn;

	public Texture2D Pause,GameOver,GameWin,background,timer,target;

	/// <summary>
	/// These flags let the pause screen and the win screen each request an ad once instead of on
	/// every OnGUI call; Resume re-arms pausead.
	/// </summary>
	private bool pausead=true;
	private bool ad=true;


	public void Awake(){

		Instance = this;
	
	}

	void Start () {

		CurrentState = Game.Play;

		pausead = true;
		ad = true;
	
	}
	
	void Update () {
	
	}

	void OnGUI(){


		if (CurrentState == Game.Play) {

			// Play-screen buttons take both their width and height from Screen.width, so they stay
			// square.
			if (GUI.Button(new Rect(Screen.width*0.8f,Screen.height*0.76f,Screen.width*0.1f,Screen.width*0.1f),string.Empty, fir)) {
			
				GameManager.Instance.Fire();

			}

			if (GUI.Button(new Rect(Screen.width*0.785f,Screen.height*0.47f,Screen.width*0.13f,Screen.width*0.13f),string.Empty, zoom)) {
				
				GameManager.Instance.Zoom();

			}

			if (GUI.Button(new Rect(Screen.width*0.85f,Screen.height*0.06f,Screen.width*0.13f,Screen.width*0.13f),string.Empty, Pausebtn)) {



				// Stopping scaled time freezes the countdown in TimeManager while paused.
				Time.timeScale = 0;

				CurrentState = Game.Pause;
				Debug.Log("heyzap ad");


			}

			// The zoom adjust buttons show only while GameManager's zoomflag, flipped by each zoom
			// press, is true.
			if(GameManager.Instance.zoomflag)
			{

			if (GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.47f,Screen.width*0.13f,Screen.width*0.13f),string.Empty, ZoomIn)) {
				
				GameManager.Instance.Zoomin();

			}

			if (GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.7f,Screen.width*0.13f,Screen.width*0.13f),string.Empty, ZoomOut)) {
				
				GameManager.Instance.Zoomout();

			}
			}

		}
		
		if (CurrentState == Game.Pause) {


			if(pausead)
			{
				AdsManager.Instance.ShowHeyzappadd();
				pausead=false;
			}
			GUI.DrawTexture(new Rect(0,0, Screen.width,Screen.height), Pause);

			if (GUI.Button(new Rect( GetWidth ( 580),  GetHeight ( 300),GetWidth ( 200),  GetHeight ( 80)), string.Empty, Replay)  ) 
			{
				
				Time.timeScale = 1;
				
				CurrentState = Game.Play;
				
				// Reloading the current scene runs every Start again, which resets the timer, the
				// target and the ad flags.
				Application.LoadLevel (Application.loadedLevel);
				
				
			}
			
			if (GUI.Button (new Rect (GetWidth(580), GetHeight(200),GetWidth(200), GetHeight(80)), string.Empty, Home)) {

				Time.timeScale = 1;

				CurrentState = Game.Play;

				
				Application.LoadLevel(0);
			}

			if (GUI.Button (new Rect (GetWidth(580), GetHeight(100),GetWidth(200), GetHeight(80)),string.Empty, Resume)) {
				
				Time.timeScale = 1;
				
				CurrentState = Game.Play;

				pausead=true;
			}

			
		}
			
			
			
		if (CurrentState == Game.GameOver) {


			GUI.DrawTexture(new Rect(0,0, Screen.width,Screen.height), GameOver);

			if (GUI.Button(new Rect( GetWidth ( 580),  GetHeight ( 300),GetWidth ( 200),  GetHeight ( 80)), string.Empty, Replay)  ) 
			{
				
				Time.timeScale = 1;
				
				CurrentState = Game.Play;
				
				Application.LoadLevel (Application.loadedLevel);
				
				
			}
			
			if (GUI.Button (new Rect (GetWidth(580), GetHeight(200),GetWidth(200), GetHeight(80)), string.Empty, Home)) {

				Time.timeScale = 1;

				CurrentState = Game.Play;

				
				Application.LoadLevel(0);
			}

		}
			
			
			
		if (CurrentState == Game.GameWin) {
			if(ad)
			{
				AdsManager.Instance.ShowUnityAddAndAdmob();
				ad=false;
			}

			GUI.DrawTexture(new Rect(0,0, Screen.width,Screen.height), GameWin);
			
			if (GUI.Button(new Rect( GetWidth ( 580),  GetHeight ( 300),GetWidth ( 200),  GetHeight ( 80)), string.Empty, Replay)  ) 
			{
				
				Time.timeScale = 1;
				
				CurrentState = Game.Play;
				
				Application.LoadLevel (Application.loadedLevel);
				
				
			}
			
			if (GUI.Button (new Rect (GetWidth(580), GetHeight(200),GetWidth(200), GetHeight(80)), string.Empty, Home)) {


				Time.timeScale = 1;

				CurrentState = Game.Play;
				
				Application.LoadLevel(0);
			}
			
			if (GUI.Button (new Rect (GetWidth(580), GetHeight(100),GetWidth(200), GetHeight(80)),string.Empty, Next)) {


				Time.timeScale = 1;

				CurrentState = Game.Play;
				
				// Raises the saved unlock level by one only when it is below the current scene
				// index. Clearing scene 3 with Level 2 stores 3, while replaying an earlier scene
				// changes nothing.
				if (PlayerPrefs.GetInt("Level") < Application.loadedLevel)
					PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
				
				Application.LoadLevel(Application.loadedLevel+1);
			}
			
		}
		
	}

	/// <summary>
	/// Scales a coordinate from a 480-pixel-high layout, so 300 on a 960-pixel screen gives 600;
	/// GetWidth does the same against an 800-pixel width.
	/// </summary>
	private int GetHeight( float value){

		float perc = ( value * 100 )/ 480 ;
		
		return ( int )(( Screen.height * perc ) / 100 ) ;
	}
	
	private int GetWidth (float value){
		
		float perc = ( value * 100 )/ 800 ;
		
		return ( int )(( Screen.width * perc ) / 100 ) ;
	}

}
