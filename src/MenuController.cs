/*
 * Draws a main menu on each GUI pass: a name field saved to PlayerPrefs, three buttons that load
 * scenes by build index, and three leaderboard columns. Every rectangle is offset from the screen
 * point of the world origin, which each drawing method recomputes. Each leaderboard method reads a
 * parallel pair of score and name arrays through PlayerPrefsX, sorts them together by descending
 * score and draws one row per entry, repeating this work on every call.
 */
using UnityEngine;

[System.Serializable]
public class MenuController : MonoBehaviour
{

	public GUISkin theme;
	public string myname = "Enter your name";
	[System.NonSerialized]public static int score;
	[System.NonSerialized]public static string playerName;
	public UnityScript.Lang.Array arrayscores;
	public UnityScript.Lang.Array arrayscoresN;
	
	public virtual void OnGUI ()
	{
		GUI.skin = theme;
		float camStartX;
		float camStartY ;
		camStartX = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x;
		camStartY = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y;

		// Limits input to 40 characters; the returned string replaces myname so edits carry over
		// to the next GUI call.
		myname = GUI.TextField(new Rect(camStartX-145,camStartY-250,250,50),myname,40);						
		// Runs on every OnGUI event, so the stored name always matches the field without a confirm
		// step.
		PlayerPrefs.SetString("playername", myname);
				
		GUI.Label(new Rect(camStartX-80,camStartY-180,200,50),"Chicken Chucker!");
		// Each button loads a scene by build index (Hard is 3, Medium 2, Easy 1), so the build
		// order must keep those scenes in those slots.
		if(GUI.Button(new Rect(camStartX-350,camStartY-130,200,100),"Hard"))
				{
					Application.LoadLevel(3);
				}
		if(GUI.Button(new Rect(camStartX-125,camStartY-130,200,100),"Medium"))
				{
					Application.LoadLevel(2);
				}
		if(GUI.Button(new Rect(camStartX+100,camStartY-130,200,100),"Easy"))
				{
					Application.LoadLevel(1);
				}	

		loadScore1();
		loadscore2();
		loadscore3();
	}
	
	public virtual void loadScore1 ()
	{
		float camStartX;
		float camStartY ;
		camStartX = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x;
		camStartY = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y;
	
	
		// Scores and playerNames are parallel arrays, where entry k of one belongs with entry k of
		// the other.
		int[] Scores = PlayerPrefsX.GetIntArray("Scores");
		
		string[] playerNames;
		playerNames = PlayerPrefsX.GetStringArray("playerNames");
		
		UnityScript.Lang.Array arrays; 
		UnityScript.Lang.Array arrays1; 
		
		arrays = playerNames;
		arrays1 = Scores;
		
		UnityScript.Lang.Array arrays2; 
		arrays2= new UnityScript.Lang.Array[]{arrays,arrays1};
		
		int i;
		for(i = 0; (i < arrays.length-1);i+=1 )
		{
				arrays2[i] = new object[]{arrays[i],arrays1[i]};
		
		}
		
		bool ismove;
		string strw;
		int numw;
		ismove =true;
		// Bubble sort that swaps names along with scores and repeats passes until a pass makes no
		// swap. For example, scores 3,7,5 become 7,3,5 and then 7,5,3 in the first pass, and the
		// second pass swaps nothing and ends the loop.
		while(ismove)
{

ismove =false;
// The pass length comes from playerNames, so Scores must have at least as many entries.
for( int i2 = 0; i2 < (playerNames.Length - 1);  i2++)
{
    // Strict less-than leaves equal scores in their current order.
    if(Scores[i2]<Scores[i2+1])
	{
	//swap player names
             strw = playerNames[i2+1];
             numw = Scores[i2+1];
             playerNames[i2+1] = playerNames[i2];
             Scores[i2+1] = Scores[i2];
             playerNames[i2] = strw;
             Scores[i2] = numw;
             ismove = true;
        }
 }
}
		for(int i3 = 0; i3<Scores.Length;i3++)
     		{
		GUI.Label(new Rect(camStartX-200,camStartY+20*i3,200,100),(" "+Scores[i3]));
		GUI.Label(new Rect(camStartX-350,camStartY+20*i3,200,100),(" "+ playerNames[i3]));
		}
	}
	
	
	/// <summary>
	/// Same steps as loadScore1, reading the Scores1 and playerNames1 keys and drawing in the
	/// middle column.
	/// </summary>
	public virtual void loadscore2 ()
	{
		float camStartX;
		float camStartY ;
		camStartX = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x;
		camStartY = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y;
	
	

		int[] Scores = PlayerPrefsX.GetIntArray("Scores1");
		
		string[] playerNames;
		playerNames = PlayerPrefsX.GetStringArray("playerNames1");
		
		UnityScript.Lang.Array arrays; 
		UnityScript.Lang.Array arrays1; 
		
		arrays = playerNames;
		arrays1 = Scores;
		
		UnityScript.Lang.Array arrays2; 
		arrays2= new UnityScript.Lang.Array[]{arrays,arrays1};
		
		int i;
		for(i = 0; (i < arrays.length-1);i+=1 )
		{
				arrays2[i] = new object[]{arrays[i],arrays1[i]};
		
		}
		
		bool ismove;
		string strw;
		int numw;
		ismove =true;
		while(ismove)
{

ismove =false;
for( int i2 = 0; i2 < (playerNames.Length - 1);  i2++)
{
    if(Scores[i2]<Scores[i2+1])
	{
	//swap player names
             strw = playerNames[i2+1];
             numw = Scores[i2+1];
             playerNames[i2+1] = playerNames[i2];
             Scores[i2+1] = Scores[i2];
             playerNames[i2] = strw;
             Scores[i2] = numw;
             ismove = true;
        }
 }
}
		for(int i3 = 0; i3<Scores.Length;i3++)
     		{
		GUI.Label(new Rect(camStartX+30,camStartY+20*i3,200,100),(" "+Scores[i3]));
		GUI.Label(new Rect(camStartX-120,camStartY+20*i3,200,100),(" "+ playerNames[i3]));
		}
	}
	
	/// <summary>
	/// Same steps again with the Scores2 and playerNames2 keys, drawn in the rightmost column.
	/// </summary>
	public virtual void loadscore3 ()
	{
		float camStartX;
		float camStartY ;
		camStartX = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).x;
		camStartY = Camera.main.WorldToScreenPoint(new Vector3(0,0,0)).y;
	
	


		int[] Scores = PlayerPrefsX.GetIntArray("Scores2");
		
		string[] playerNames;
		playerNames = PlayerPrefsX.GetStringArray("playerNames2");
		
		UnityScript.Lang.Array arrays; 
		UnityScript.Lang.Array arrays1; 
		
		arrays = playerNames;
		arrays1 = Scores;
		
		UnityScript.Lang.Array arrays2; 
		arrays2= new UnityScript.Lang.Array[]{arrays,arrays1};
		
		int i;
		for(i = 0; (i < arrays.length-1);i+=1 )
		{
				arrays2[i] = new object[]{arrays[i],arrays1[i]};
		
		}
		
		bool ismove;
		string strw;
		int numw;
		ismove =true;
		while(ismove)
{

ismove =false;
for( int i2 = 0; i2 < (playerNames.Length - 1);  i2++)
{
    if(Scores[i2]<Scores[i2+1])
	{
	//swap player names
             strw = playerNames[i2+1];
             numw = Scores[i2+1];
             playerNames[i2+1] = playerNames[i2];
             Scores[i2+1] = Scores[i2];
             playerNames[i2] = strw;
             Scores[i2] = numw;
             ismove = true;
        }
 }
}
		for(int i3 = 0; i3<Scores.Length;i3++)
     		{
		// Scores sit 150 pixels right of the names, the same spacing as in the other two columns.
		GUI.Label(new Rect(camStartX+250,camStartY+20*i3,200,100),(" "+Scores[i3]));
		GUI.Label(new Rect(camStartX+100,camStartY+20*i3,200,100),(" "+ playerNames[i3]));
		}
	}
	
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void Update ()
	{
		
	}
	
	public virtual void Main ()
	{
		
	}
}
