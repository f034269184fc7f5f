/*
 * Connects an injected SecurityCameraView to the shared AI listener code in AIMediator.
 */
using Lorratro.Game.Views.Characters.AI;
using strange.extensions.mediation.impl;
using UnityEngine;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Characters.AI {
    public class SecurityCameraMediator : AIMediator
    {
        [Inject]
        public SecurityCameraView view { get; set; }

        /// <summary>
        /// SetView must come before UpdateListeners(true), which reads the stored view. init runs
        /// last, once the listeners are attached, and OnRemove detaches them again.
        /// </summary>
        public override void OnRegister()
        {
            SetView(view);
            UpdateListeners(true);
            view.init();
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        internal new void UpdateListeners(bool value)
        {
            base.UpdateListeners(value);
        }
    }
}
