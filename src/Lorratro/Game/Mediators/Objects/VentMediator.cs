/*
 * Connects a vent to the player's vent movement. The view's enter request is rebroadcast with its
 * position, and the global exit signal tells the view the player has left. Unlike most of these
 * mediators, it initialises the view before attaching listeners.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class VentMediator : ClickableMediator
    {
        #region Injects
        [Inject]
        public VentView view { get; set; }

        [Inject]
        public EnterVentSignal enterVent { get; set; }

        [Inject]
        public ExitVentSignal exitVent { get; set; }
        #endregion

        public override void OnRegister()
        {
            SetView(view);
            view.init();
            UpdateListeners(true);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if(value)
            {
                view.enterVent.AddListener(EnterVent);
                // This listens to the global ExitVentSignal, so the view's PlayerExit runs
                // whenever that signal fires, not only when this vent was the one entered.
                exitVent.AddListener(ExitVent);
            }
            else
            {
                view.enterVent.RemoveListener(EnterVent);
                exitVent.RemoveListener(ExitVent);
            }
        }

        private void EnterVent(Vector3 position)
        {
            enterVent.Dispatch(position);
        }

        private void ExitVent()
        {
            view.PlayerExit();
        }

    }
}
