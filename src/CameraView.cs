/*
 * Makes the camera follow a target, by default the object tagged Player, easing toward the target
 * position minus cameraOffset with Vector3.SmoothDamp in LateUpdate or FixedUpdate. init must run
 * first to cache the transform, and LevelLoaded then snaps the camera onto the target. If
 * ShowHeadHunter has already set an override target, LevelLoaded runs HeadHunterSequence. That
 * sequence shows the override object, pauses the timer and the player, then eases back. EnterVent
 * stops following for a short time.
 */
using Lorratro.Game.Views.Characters.Players;
using strange.extensions.mediation.impl;
using System.Collections;
using UnityEngine;
public class CameraView : View
{
	public Transform target;
	public Vector3 cameraOffset;
	public float smoothDampTime = .2f;
	public bool useFixedUpdate = false;
	public GameObject hud;
	public BackgroundParallaxBehaviour background;

	private Transform overrideTarget;
	/// <summary>
	/// Shadows the inherited transform property and stays null until init runs, so init must come
	/// before LevelLoaded and any update.
	/// </summary>
	private Transform transform;
	private bool following = true;

	private Prime31.CharacterController2D _playerController;
	private Vector3 _smoothDampVelocity;
	private float counter;

	internal void init()
	{
		transform = this.gameObject.transform;
	}

	public void LevelLoaded()
	{
		if (target == null)
			target = GameObject.FindGameObjectWithTag("Player").transform;
		
		_playerController = target.GetComponent<Prime31.CharacterController2D>();
		transform.position = target.position - cameraOffset;

		if (overrideTarget != null)
			StartCoroutine("HeadHunterSequence");
	}

	public void ShowHeadHunter(Transform headHunter)
	{
		overrideTarget = headHunter;
		hud.SetActive(false);
	}

	public IEnumerator HeadHunterSequence()
	{
		GameConstants.enableTimer = false;
		target.GetComponent<PlayerView>().enabled = false;
		transform.position = overrideTarget.position - cameraOffset;
		
		yield return new WaitForSeconds(3.5f);
		
		overrideTarget = null;
		// With overrideTarget cleared, updateCameraPosition eases back to the player over about
		// 0.2 s instead of jumping.
		SetSmoothDamp(0.2f); // Camera recorrection
		
		yield return new WaitForSeconds(1f);
		
		GameConstants.enableTimer = true;
		// A smooth time of 0 makes later SmoothDamp calls reach the target almost at once, so the
		// camera tracks the player tightly again.
		SetSmoothDamp(0f);
		hud.SetActive(true);
		target.GetComponent<PlayerView>().enabled = true;
	}

	void Start()
	{
		background.Reset();
	}

	void LateUpdate()
	{
		// if we're using a FixedUpdate on our Controller then we bail out here
		if( !useFixedUpdate )
			updateCameraPosition(); 
	}

	void FixedUpdate()
	{
		// only call our camera follow if we are using a FixedUpdate on our controller. This should match the if above
		if( useFixedUpdate )
			updateCameraPosition(); 
	}

	private void updateCameraPosition()
	{
		if (target == null || !following)
			return;

		if (overrideTarget == null)
		{
			if (_playerController == null)
			{
				transform.position = Vector3.SmoothDamp(transform.position, target.position - cameraOffset, ref _smoothDampVelocity, smoothDampTime);
			} else {
				// Moving right keeps cameraOffset as it is, while standing still or moving left
				// mirrors its x. With cameraOffset.x = -2, the camera aims 2 units right of a
				// player moving right and 2 units left otherwise.
				if (_playerController.velocity.x > 0)
				{
					transform.position = Vector3.SmoothDamp(transform.position, target.position - cameraOffset, ref _smoothDampVelocity, smoothDampTime);
				} else {
					Vector3 _offsetLeft = cameraOffset;
					_offsetLeft.x *= -1;
					transform.position = Vector3.SmoothDamp(transform.position, target.position - _offsetLeft, ref _smoothDampVelocity, smoothDampTime);
				}
			}
		} else
		{
			transform.position = Vector3.SmoothDamp(transform.position, overrideTarget.position - cameraOffset, ref _smoothDampVelocity, smoothDampTime);
        }
    }

	public void SetSmoothDamp(float value)
	{
		smoothDampTime = value;
	}


	public void EnterVent()
	{
		StartCoroutine("DelayCamera");
	}

	private IEnumerator DelayCamera()
	{
		following = false;
		yield return new WaitForSeconds(.75f);
		following = true;
	}
}
