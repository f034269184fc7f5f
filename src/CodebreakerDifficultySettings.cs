/*
 * Settings asset for codebreaker difficulty: hint penalty and display timings, the level where
 * hard mode starts, and minimum and maximum code lengths and countdown times with level-based step
 * sizes, each held to its Range slider.
 */
using UnityEngine;

[System.Serializable]
public class CodebreakerDifficultySettings : ScriptableObject
{
	public float hintPenaltySeconds;
	public float demoCharacterDisplaySeconds;
	public float gameStartDelaySeconds;

	[Range(1, 20)]
	public int hardModeStartingLevel;

	[Header("Code Settings")]
	[Range(1, 20)]
	public int LevelsPerCodeIncrement;
	[Range(1, 9)]
	public int minCodeLength;
	[Range(1, 9)]
	public int maxCodeLength;

	[Header("Countdown Settings")]
	[Range(1, 30)]
	public float maxCountdownSeconds;
	[Range(1, 30)]
	public float minCountdownSeconds;
	[Range(1, 20)]
	public int levelsPerCountdownDecrement;
	[Range(1, 10)]
	public float countdownDecrementSeconds;
	
}
