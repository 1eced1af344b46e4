/*
 * Keeps the count of targets hit, reached through the static Instance that Awake sets.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {

	public static ScoreManager Instance;
	public int TargerCount;

	void Awake(){
		Instance = this;
	}
}
