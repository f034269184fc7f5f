/*
 * A gadget whose Fire, with ammunition left or -1 for unlimited, runs Shoot: it plays the player's
 * dance animation and spawns a copy of the particle effect, starts it and the AudioSource 0.15 s
 * later, after another 0.3 s calls Hit("dance") on an EnemyView if one is the first collider on a
 * 10-unit ray, and destroys the copy 5 s after that.
 */
using UnityEngine;
using System.Collections;
using Lorratro.Game.Views.Characters.AI;

namespace Lorratro.Game.Behaviours.Gadgets
{
    public class DanceRayBehaviour : GadgetBehaviour
    {
        public ParticleSystem effect;

        public override void InitializeGadget()
        {
            base.InitializeGadget();
            effect.transform.parent = transform.parent.parent.parent;
        }

        public override void Fire(Vector2 direction)
        {
            base.Fire(direction);
            if (ammunition > 0 || ammunition == -1)
            {
                StartCoroutine("Shoot", direction);
                if (ammunition > 0) ammunition--;
            }
        }

        private IEnumerator Shoot(Vector2 direction)
        {
            player.body.animator.SetTrigger("gadgetDance");
            GameObject tempEffect = Instantiate(effect.gameObject) as GameObject;
            // Magnitude comes from the template and sign from direction.x, so a direction.x of -1
            // sends particles leftward.
            tempEffect.particleSystem.startSpeed = Mathf.Abs(effect.startSpeed) * direction.x;
            tempEffect.transform.position = transform.position;

            yield return new WaitForSeconds(0.15f);

            tempEffect.particleSystem.Play();
            audio.volume = GameConstants.sfxVolume;
            audio.Play();

            yield return new WaitForSeconds(0.3f);

            RaycastHit2D hit = Physics2D.Raycast(transform.position, direction, 10f, layerMask);
            if (hit.collider != null && hit.collider.GetComponent<EnemyView>() != null)
            {
                hit.collider.GetComponent<EnemyView>().Hit("dance");
            }

            yield return new WaitForSeconds(5f);

            Destroy(tempEffect);
        }
    }
}
