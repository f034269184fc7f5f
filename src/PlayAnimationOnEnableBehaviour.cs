/*
 * Plays the object's Animation component each time it is enabled.
 */
using UnityEngine;

public class PlayAnimationOnEnableBehaviour : MonoBehaviour
{
	void Start()
	{
	}

	void OnEnable()
	{
		animation.Play();
	}
}
