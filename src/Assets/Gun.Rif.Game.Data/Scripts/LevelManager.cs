/*
 * Picks the target count for the loaded scene and shares it through the static Instance; scene n
 * from 1 to 10 gets 5 × n, so scene 3 needs 15, and any other scene leaves it at 0.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public static LevelManager Instance;
	[HideInInspector]
	public int LevelTarget;	
	public int CurrentLevel;

	void Awake(){
		Instance = this;
	}

	void Start () {
		switch (Application.loadedLevel) {
		case 1:
			LevelTarget=5;
			break;
		case 2:
			LevelTarget=10;
			break;
		case 3:
			LevelTarget=15;
			break;
		case 4:
			LevelTarget=20;
			break;
		case 5:
			LevelTarget=25;
			break;
		case 6:
			LevelTarget=30;
			break;
		case 7:
			LevelTarget=35;
			break;
		case 8:
			LevelTarget=40;
			break;
		case 9:
			LevelTarget=45;
			break;
		case 10:
			LevelTarget=50;
			break;
		}
	}
}
