/*
 * Wires a hackable button. Its view's hacking request is rebroadcast with the strike count, and a
 * won minigame makes the view perform its interaction. The view is handed to the base class first
 * so ClickableMediator code sees the same view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class ButtonMediator : ClickableMediator
    {
        #region Injects
        [Inject]
        public ButtonView view { get; set; }

        [Inject]
        public StartHackingSignal startHackingSignal { get; set; }

        [Inject]
        public EndMinigameSignal endMinigameSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
            // SetView copies the injected ButtonView into ClickableMediator's separate view field,
            // which the view property in this class hides.
            SetView(view);
            UpdateListeners(true);

            view.init();
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if(value)
            {
                view.startHackingSignal.AddListener(StartHacking);
                endMinigameSignal.AddListener(EndMinigame);
            }
            else
            {
                view.startHackingSignal.RemoveListener(StartHacking);
                endMinigameSignal.RemoveListener(EndMinigame);
            }
        }

        private void StartHacking(int numStrikes)
        {
            startHackingSignal.Dispatch(numStrikes);
        }

        private void EndMinigame(bool won)
        {
            // A lost minigame leaves the button untouched.
            if(won)
            {
                view.Interact();
            }
        }
    }
}
