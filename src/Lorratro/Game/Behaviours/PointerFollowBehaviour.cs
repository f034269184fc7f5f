/*
 * Keeps this object's sprite under the mouse pointer on the z = 0 plane, and sets how visible it
 * is from the left button and a short downward raycast against layerMask. While the button is
 * held, the sprite is fully opaque, or fully transparent when the ray hits. Releasing the button
 * with no hit starts an iTween fade. iTween finds the fade's AlphaObject and HideObject callbacks
 * by name, so renaming either method stops the fade from working.
 */
namespace Lorratro.Game.Behaviours {

    using UnityEngine;
    using System.Collections;

    public class PointerFollowBehaviour : MonoBehaviour
    {
        public LayerMask layerMask;

        private SpriteRenderer sprite;

        void Start()
        {
            sprite = GetComponent<SpriteRenderer>();
        }

        void Update()
        {
            if (Camera.main != null)
            {
                Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                // Flattens the point onto the 2D plane, so the sprite and the ray ignore the
                // camera's depth.
                pos.z = 0.0f;
                transform.position = pos;
                RaycastHit2D hit = Physics2D.Raycast(pos, -Vector2.up, 0.1f, layerMask);
                if (Input.GetMouseButton(0))
                {
                    if (hit)
                    {
                        sprite.enabled = true;
                        // Stops any running fade, so it cannot overwrite the alpha set just below.
                        iTween.Stop(gameObject);
                        Color color = sprite.color;
                        color.a = 0.0f;
                        sprite.color = color;
                    }
                    else
                    {
                        sprite.enabled = true;
                        iTween.Stop(gameObject);
                        Color color = sprite.color;
                        color.a = 1.0f;
                        sprite.color = color;
                    }
                }
                else if (Input.GetMouseButtonUp(0) && !hit)
                {
                    // Releasing the button over a hit skips this, so the sprite stays enabled at
                    // alpha 0.
                    TurnOff();
                }
            }
        }

        void TurnOn()
        {
            sprite.enabled = true;
            iTween.Stop(gameObject);
            Color color = sprite.color;
            color.a = 1.0f;
            sprite.color = color;
        }

        void TurnOff()
        {
            // Tweens a value from 1 to 0 over 0.25 seconds, passing each step to AlphaObject and
            // calling HideObject at the end to disable the sprite.
            Hashtable iTweenArgs = new Hashtable();
            iTweenArgs.Add("from", 1);
            iTweenArgs.Add("to", 0);
            iTweenArgs.Add("time", 0.25f);
            iTweenArgs.Add("onupdate", "AlphaObject");
            iTweenArgs.Add("oncomplete", "HideObject");
            iTweenArgs.Add("easetype", iTween.EaseType.easeInSine);
            iTween.ValueTo(gameObject, iTweenArgs);
        }

        void AlphaObject(float newValue)
        {
            Color color = sprite.color;
            color.a = newValue;
            sprite.color = color;
        }

        void HideObject()
        {
            sprite.enabled = false;
        }
    }
}
