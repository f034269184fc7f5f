/*
 * Initialises a disappearing-platform view when registered. It subscribes to no signals, so
 * removal has nothing to undo.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;

namespace Lorratro.Game.Mediators.Objects
{
    public class DisapearingPlatformMediator : Mediator
    {
        #region Injects
        [Inject]
        public DisapearingPlatformView view { get; set; }
        #endregion Injects

        public override void OnRegister()
        {
            view.init();
        }

        public override void OnRemove()
        {
 	        
        }
    }
}
