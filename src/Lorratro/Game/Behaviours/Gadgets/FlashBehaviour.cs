/*
 * A gadget that briefly shows a DynamicLight, hidden in Start, and stuns enemies ahead of the
 * player. Shoot mirrors the light and this object by direction.x, turns the light on after 0.15 s,
 * casts a fan of 6-unit rays that call Hit("stunned") on each EnemyView struck, then hides the
 * light 0.25 s later.
 */
using UnityEngine;
using System.Collections;
using Lorratro.Game.Views.Characters.AI;

namespace Lorratro.Game.Behaviours.Gadgets
{
    public class FlashBehaviour : GadgetBehaviour
    {
        public DynamicLight light;

        public virtual void Start()
        {
            light.gameObject.SetActive(false);
        }

        public override void Fire(Vector2 direction)
        {
            base.Fire(direction);
            if (ammunition > 0 || ammunition == -1)
            {
                // Decremented before the coroutine (-1 stays); the flash itself appears 0.15 s later.
                if (ammunition > 0) ammunition--;
                StartCoroutine("Shoot", direction);
            }
        }

        private IEnumerator Shoot(Vector2 direction)
        {
            player.body.animator.SetTrigger("gadgetFlash");
            // With direction.x of 1 the light turns to -90° and scale stays 1; with -1 both mirror
            // to the left.
            light.transform.eulerAngles = new Vector3(0f, 0f, -90f * direction.x);
            transform.localScale = new Vector3(1f * direction.x, 1f, 1f);

            yield return new WaitForSeconds(0.15f);

            light.gameObject.SetActive(true);

            float fieldOfView = 20f;
            Vector2 rayDirection = new Vector2();
            // Nine rays fan from +20° to -20° of the facing side in 5° steps: i=0 gives 20°, i=8 gives -20°.
            for (int i = 0; i < 9; i++)
            {
                rayDirection.x = Mathf.Cos(Mathf.Deg2Rad * (fieldOfView - i * fieldOfView / 4f)) * direction.x;
                rayDirection.y = Mathf.Sin(Mathf.Deg2Rad * (fieldOfView - i * fieldOfView / 4f));
                // An enemy crossed by several rays of the fan gets Hit once for each ray.
                RaycastHit2D hit = Physics2D.Raycast(transform.position, rayDirection, 6f, layerMask);
                if (hit.collider != null && hit.collider.GetComponent<EnemyView>() != null)
                {
                    hit.collider.GetComponent<EnemyView>().Hit("stunned");
                }
            }

            yield return new WaitForSeconds(0.25f);

            light.gameObject.SetActive(false);
        }
    }
}
