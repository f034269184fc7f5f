/*
 * Initialises a LadderView on registration, then calls a listener toggle that wires no handlers,
 * as it also does on removal. Because nothing is wired, initialising before attaching listeners
 * changes nothing here.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;

namespace Lorratro.Game.Mediators.Objects
{
    public class LadderMediator : Mediator
    {
        #region Injects
        [Inject]
        public LadderView view { get; set; }
        #endregion

        public override void OnRegister()
        {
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

            }
            else
            {
                
            }
        }

    }
}
