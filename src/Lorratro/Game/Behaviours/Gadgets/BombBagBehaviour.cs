/*
 * A gadget that throws grenades from a stack. InitializeGadget instantiates one GrenadeView per
 * unit of ammunition, parented three levels up. Fire, when ammunition allows, schedules Shoot,
 * which after 0.15 s pops a grenade, activates it at the bag's position and throws it in the given
 * direction.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Lorratro.Game.Views.Characters.Players.Gadgets;

namespace Lorratro.Game.Behaviours.Gadgets
{
    public class BombBagBehaviour : GadgetBehaviour
    {
        public GrenadeView grenade;

        private Stack<GrenadeView> grenades;

        public override void InitializeGadget()
        {
            base.InitializeGadget();
            grenades = new Stack<GrenadeView>();
            for (int i = 0; i < ammunition; i++)
            {
                GameObject grenadeObject = Instantiate(grenade.gameObject) as GameObject;
                // Parented to a distant ancestor, the grenades' positions no longer follow the
                // bag's own transform.
                grenadeObject.transform.parent = transform.parent.parent.parent;
                grenades.Push(grenadeObject.GetComponent<GrenadeView>());
            }
        }

        public override void Fire(Vector2 direction)
        {
            base.Fire(direction);
            if (ammunition > 0 || ammunition == -1)
            {
                // Unlimited ammunition (-1) has no pool, so each throw makes its grenade here.
                if (ammunition == -1)
                {
                    GameObject grenadeObject = Instantiate(grenade.gameObject) as GameObject;
                    grenadeObject.transform.parent = transform.parent.parent.parent;
                    grenades.Push(grenadeObject.GetComponent<GrenadeView>());
                }
                StartCoroutine(Shoot(direction));
                // Decremented at once, although the grenade leaves 0.15 s later; -1 stays.
                if (ammunition > 0) ammunition--;
            }
        }

        private IEnumerator Shoot(Vector2 direction)
        {
            yield return new WaitForSeconds(0.15f);
            // Each counted Fire pops exactly one grenade and the pool starts with one per unit of
            // ammunition, so the stack empties only as ammunition reaches zero.
            GrenadeView thrownGrenade = grenades.Pop();
            thrownGrenade.gameObject.SetActive(true);
            thrownGrenade.transform.position = transform.position;
            thrownGrenade.Throw(direction);
        }
    }
}
