/*
 * Shows frames per second in a Text, updated four times a second: the frames counted in each
 * quarter second are multiplied by 4, so 15 frames shows 60.
 */
using UnityEngine;
using UnityEngine.UI;

public class fpscounter : MonoBehaviour
{
	private float updateRate = 4.0f;
	private Text text;
	
	private int frameCount = 0;
	private float nextUpdate = 0.0f;
	private float fps = 0.0f;

	void Start()
	{
		text = GetComponent<Text>();
		nextUpdate = Time.time;
	}

	void Update()
	{
		frameCount++;
		if (Time.time > nextUpdate)
		{
			nextUpdate += 1.0f / updateRate;
			fps = frameCount * updateRate;
			frameCount = 0;
			text.text = fps.ToString();
		}
	}
}
