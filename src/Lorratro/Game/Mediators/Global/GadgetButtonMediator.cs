/*
 * Initialises a GadgetButtonView on registration. Its listener toggle is called with true on
 * register and false on removal, but adds and removes no handlers.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Global
{
    public class GadgetButtonMediator : Mediator
    {
        #region Injects
        [Inject]
        public GadgetButtonView view { get; set; }
        #endregion Injects

        public override void OnRegister()
        {
            UpdateListeners(true);
            view.init();
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if (value)
            {
                
            }
            else
            {
                
            }
        }

    }
}
