/*
 * Times a round and turns elapsed whole seconds into a score of (100 - seconds) × 100. Scene 0 is
 * reloaded either when counter reaches 3, with a win, or when the score falls to zero.
 * ScoreFloorControllerES raises the static counter, and Start resets it. On a win, loadScore and
 * then saveScore keep per-player bests in two parallel PlayerPrefsX arrays, "playerNames2" and
 * "Scores2".
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ScoreCamES : MonoBehaviour {

	[System.NonSerialized] public static int counter ;
	public float startTime;
	public float gameDuration;
	public int st;
	[System.NonSerialized] public static int score;
	[System.NonSerialized] public static int score_;
	[System.NonSerialized] public static string playerName;
	public UnityScript.Lang.Array scoresarray;
	[System.NonSerialized] public static int checker ;
	[System.NonSerialized] public static string playername ;
	[System.NonSerialized] public static int highscore ;
	
	public ScoreCamES() {
	}
	
	public virtual void Start () {
		playername = PlayerPrefs.GetString("playername");
		
		scoresarray = new UnityScript.Lang.Array();
		startTime = Time.time;
		counter = 0;
	}
	
	public virtual void  Update () {
		gameDuration = Time.time - startTime;
		st = Mathf.CeilToInt(gameDuration);
		// For example, after 37.2 s st is 38 and checker is (100 - 38) × 100 = 6200. It reaches 0
		// at 100 s.
		checker = (100 - st) * 100;
		print(checker + " " + playername);
		score = checker;

		if (counter == 3) {
			score = checker;
			// loadScore must run first: it sets highscore to the stored value for playername,
			// which saveScore compares against.
			loadScore();
			saveScore();
			print("You won!");
			Application.LoadLevel(0);
		}
		if (checker <= 0) {
			print("You lost!");
			Application.LoadLevel(0);
		}
	}
	
	public static  void saveScore (){
		var Scores = PlayerPrefsX.GetIntArray("Scores2");
		var playerNames = PlayerPrefsX.GetStringArray("playerNames2");
		for (var i = 0; i < Scores.Length; i++) {
			// Only the matching name's entry is replaced, and only when the new score beats that
			// stored value.
			if (score > highscore && playername == playerNames[i]) {
				Scores[i] = score;
			}
		}
		PlayerPrefsX.SetIntArray("Scores2", Scores);
	}
	
	public static  void loadScore (){
		var Scores = PlayerPrefsX.GetIntArray("Scores2");
		var playerNames = PlayerPrefsX.GetStringArray("playerNames2");
		var scores = new List<int>();
		
		UnityScript.Lang.Array names = playerNames;
		foreach (var i2 in Scores) scores.Add(i2);
		
		// A stored score of 0 counts the same as no entry.
		highscore = 0;
		for (var i = 0; i < Scores.Length; i++) {
			if (playername == playerNames[i]) {
				highscore = Scores[i];
			}
		}
		if (highscore == 0) {
			// A new name and its score are appended together, so both arrays stay the same length
			// with matching indexes.
			names.push(playername);
			scores.Add(score);
		}
		playerNames = (string[])names.ToBuiltin(typeof(string));
		Scores = scores.ToArray();
		
		PlayerPrefsX.SetStringArray("playerNames2", playerNames);
		PlayerPrefsX.SetIntArray("Scores2", Scores);
	}
	
	public virtual void OnGUI (){
		GUI.color = Color.red;
		GUI.Label(new Rect(800,80,200,50), "Time: " + st +" / 100");
	}
	
}
