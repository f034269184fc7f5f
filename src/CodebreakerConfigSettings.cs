/*
 * Settings asset for the codebreaker game, edited in the inspector: a game-over delay, debug
 * values for level, terminal and strikes, and, for each of three code rows, a list of easy sprites
 * plus one hard sprite.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class CodebreakerConfigSettings : ScriptableObject
{
	[Header("Gameplay Settings")]
	[Range (0, 10)]
	public float GameOverDelaySeconds;

    [Header("Debug Settings")]
    [Range(1, 20)]
    public int Level;
    public int TerminalId;
    [Range(0, 2)]
    public int Strikes;

    [Header("Row 1 Code Characters")]
    public List<Sprite> row1CharactersEasy;
    public Sprite row1CharacterHard;
    [Header("Row 2 Code Characters")]
    public List<Sprite> row2CharactersEasy;
    public Sprite row2CharacterHard;
    [Header("Row 3 Code Characters")]
    public List<Sprite> row3CharactersEasy;
    public Sprite row3CharacterHard;
}
