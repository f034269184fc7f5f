/*
 * A bomb bag that, when ammunition allows a throw, fires the player's "gadgetConcussion" animation
 * trigger before the base throw decrements the count.
 */
using UnityEngine;

namespace Lorratro.Game.Behaviours.Gadgets
{
    public class ConcussionBombBagBehaviour : BombBagBehaviour
    {
        public override void InitializeGadget()
        {
            base.InitializeGadget();
        }

        public override void Fire(Vector2 direction)
        {
            if (ammunition > 0 || ammunition == -1)
            {
                player.body.animator.SetTrigger("gadgetConcussion");
            }
            base.Fire(direction);
        }
    }
}
