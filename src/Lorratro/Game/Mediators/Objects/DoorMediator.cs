/*
 * Hands its injected DoorView to InteractiveMediator through SetView and then initialises it. No
 * signals are wired, so OnRemove does nothing.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;

namespace Lorratro.Game.Mediators.Objects
{
    public class DoorMediator : InteractiveMediator
    {
        #region Injects
        [Inject]
        public DoorView view { get; set; }
        #endregion

        public override void OnRegister()
        {
            base.SetView(view);

            view.init();
        }

        public override void OnRemove()
        {
            
        }
    }
}
