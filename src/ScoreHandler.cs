/*
 * Counts the current level's score in 100-point steps and adds it, with the result bonus, to a
 * running total persisted in PlayerPrefs.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour 
{
	public static int totalscore;
	
	public static int score = 0;
	
	public int bonus;
	
	// Use this for initialization
	void Start () 
	{
		
		score = 0;
		
		totalscore = PlayerPrefs.GetInt("Final Score",totalscore);
		
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	
	void AddScore()
	{
		
		score += 100;
		
	}
	
	void AddTotalScore()
	{
		// Example: a score of 300 with a bonus of 1500 adds 1800.
		totalscore += score + Inlevelrank.bonus;
		
		PlayerPrefs.SetInt("Final Score",totalscore);
		
		
		
		Debug.Log(PlayerPrefs.GetInt("Final Score",totalscore));
		
	}
	
}
