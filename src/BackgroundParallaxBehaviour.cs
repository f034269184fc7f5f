/*
 * Shifts the sprite's local position by a per-axis fraction (parallaxStrength) of how far its
 * world position moved since the last frame. It then clamps the result so the sprite's edges stay
 * outside the camera view. Until Reset runs, lastPosition is the zero vector, so the first delta
 * is measured from the origin.
 */
using UnityEngine;

public class BackgroundParallaxBehaviour : MonoBehaviour
{
	public Vector3 parallaxStrength;
	Transform transform;
	SpriteRenderer sprite;
	Vector2 bounds;
	Vector3 startPosition;
	Vector3 lastPosition;
	Vector3 newLocalPosition;

	void Awake ()
	{
		transform = GetComponent<Transform>();
		sprite = GetComponent<SpriteRenderer>();

		newLocalPosition = new Vector3();

		float cameraRadius = Camera.main.camera.orthographicSize;
		// orthographicSize is half the view height, and multiplying by the aspect ratio gives half
		// the width. For example, a size of 5 at 1600x900 gives about 8.89.
		float horzClamp = cameraRadius * Screen.width / Screen.height;
		bounds = new Vector2 (sprite.bounds.size.x/2 - horzClamp, sprite.bounds.size.y/2 - cameraRadius);
	}

	void Update()
	{
		float xDiff = (transform.position.x - lastPosition.x) * parallaxStrength.x;
		float yDiff = (transform.position.y - lastPosition.y) * parallaxStrength.y;
		newLocalPosition.Set(transform.localPosition.x + xDiff, transform.localPosition.y + yDiff, transform.localPosition.z);

		newLocalPosition.x = Mathf.Clamp(newLocalPosition.x, -bounds.x, bounds.x);
		newLocalPosition.y = Mathf.Clamp(newLocalPosition.y, -bounds.y, bounds.y);

		transform.localPosition = newLocalPosition;
		lastPosition = transform.position;
	}
	
	public void Reset()
	{
		startPosition = transform.position;
		lastPosition = startPosition;
	}
}
