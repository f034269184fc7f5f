/*
 * Hackable terminal. Clicking it while the player is in range plays a sound and starts a hack,
 * passing how many hacks were started before. When Interact succeeds it triggers the linked
 * InteractiveView, and from then on clicks and trigger events are ignored.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Constants;

namespace Lorratro.Game.Views.Objects
{
    public class ButtonView : ClickableView
    {
        public InteractiveView interactive;
        public AudioClip openTerminal;

        bool hacked;
        int _numStrikes;

        public Signal<int> startHackingSignal = new Signal<int>();
        internal void init()
        {
            _numStrikes = 0;
        }

        protected override void OnClicked()
        {
            base.OnClicked();
            if (!hacked)
            {
                audio.volume = GameConstants.sfxVolume;
                audio.PlayOneShot(openTerminal);
                // The count is sent before it is incremented, so the first hack gets 0 and the
                // second gets 1.
                startHackingSignal.Dispatch(_numStrikes);
                _numStrikes += 1;
            }
        }

        public void Interact()
        {
            if (playerInRange)
            {
                interactive.Interact();
                hacked = true;
                glow.SetActive(false);
            }
        }

        protected override void OnTriggerEnter2D(Collider2D other)
        {
            // Once hacked, the glow stays off and playerInRange keeps its last value, because
            // range tracking stops.
            if(hacked)
            {
                return;
            }
            base.OnTriggerEnter2D(other);
        }

        protected override void OnTriggerExit2D(Collider2D other)
        {
            if (hacked)
            {
                return;
            }
            base.OnTriggerExit2D(other);
        }
    }
}
