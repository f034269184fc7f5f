/*
 * Shared base for AI mediators. A subclass injects its concrete view, hands it to SetView, then
 * calls UpdateListeners. Once connected, the view's playerSpotted is forwarded as the global
 * PlayerSpottedSignal, and global alert entry and exit are passed on to the view.
 */
using Lorratro.Game.Views.Characters.AI;
using strange.extensions.mediation.impl;
using UnityEngine;
using Lorratro.Game.Signals;
using Lorratro.Game.Events;

namespace Lorratro.Game.Mediators.Characters.AI {

    public class AIMediator : Mediator
    {
        /// <summary>
        /// This field is not injected. It stays null until SetView runs, and UpdateListeners
        /// dereferences it.
        /// </summary>
        [HideInInspector] public AIView view;

        [Inject]
        public EnterAlertSignal enterAlertSignal { get; set; }

        [Inject]
        public ExitAlertSignal exitAlertSignal { get; set; }

        [Inject]
        public PlayerSpottedSignal playerSpottedSignal { get; set; }

        public override void OnRegister()
        {
            
        }

        public override void OnRemove()
        {
           
        }

        internal void SetView(AIView view)
        {
            this.view = view;
        }

        /// <summary>
        /// true adds and false removes the same three listeners, so each add must be paired with a
        /// remove for the handlers to be released.
        /// </summary>
        internal void UpdateListeners(bool value)
        {
            if (value)
            {
                view.playerSpotted.AddListener(PlayerSpotted);
                enterAlertSignal.AddListener(EnterAlert);
                exitAlertSignal.AddListener(ExitAlert);
            }
            else
            {
                view.playerSpotted.RemoveListener(PlayerSpotted);
                enterAlertSignal.RemoveListener(EnterAlert);
                exitAlertSignal.RemoveListener(ExitAlert);
            }
        }

        internal void EnterAlert()
        {
            view.EnterAlert();
        }

        internal void ExitAlert()
        {
            view.ExitAlert();
        }

        internal void PlayerSpotted()
        {
            playerSpottedSignal.Dispatch();
        }
    }
}
