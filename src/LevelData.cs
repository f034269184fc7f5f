/*
 * Settings asset for each level: five boolean flags, music, background, two star thresholds and
 * cutscene information; LevelSettings holds the ordered list of these assets.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class LevelData : ScriptableObject {

    public bool grapple;

    public bool dance;

    public bool concussion;

    public bool emp;

    public bool flash;

	public AudioClip bgm;

	public List<float> starTresholds = new List<float>(){0,0};

	public Sprite background;

	[Header("Cutscene Info")]
	public GameObject cutscenePrefab;

	public bool isIntro;
}


[System.Serializable]
public class LevelSettings : ScriptableObject {

	[Header("Levels")]
	public List<LevelData> levels;
}
