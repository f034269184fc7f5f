/*
 * Tutorial terminal: a left click on it plays a sound and sends showTutorialSignal with
 * tutorialPage.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Views.Global;

namespace Lorratro.Game.Views.Objects
{
    public class TutorialButtonView : ClickableView
    {
        public AudioClip openTerminal;

        public int tutorialPage;

        public Signal<int> showTutorialSignal = new Signal<int>();

        internal void init()
        {
        }

        /// <summary>
        /// Replaces the base Update without the range and grounded checks, so the button can be
        /// clicked wherever the player is.
        /// </summary>
        protected override void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {

                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero, 1f, layerMask);

                if (hit.collider == clickArea || hit.collider == collider2D)
                {
                    OnClicked();
                }

            }
        }

        protected override void OnClicked()
        {
            base.OnClicked();
            // The volume is read from GameConstants.sfxVolume on every click, so the current
            // sound-effect setting applies.
            audio.volume = GameConstants.sfxVolume;
            audio.PlayOneShot(openTerminal);

            showTutorialSignal.Dispatch(tutorialPage);
        }
    }
}
