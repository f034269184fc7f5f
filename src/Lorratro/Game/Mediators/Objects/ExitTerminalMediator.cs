/*
 * Rebroadcasts an exit terminal's goal click, with the view's goal type string, on the global
 * GoalClickedSignal. The view goes to ClickableMediator and listeners are attached before the view
 * is initialised.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class ExitTerminalMediator : ClickableMediator
    {
        #region Injects
        [Inject]
        public ExitTerminalView view { get; set; }

        [Inject]
        public GoalClickedSignal goalClickedSignal { get; set; }
        #endregion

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

        private void UpdateListeners(bool value)
        {
            if(value)
            {
                // Adding and removing the same GoalClicked handler stops the view's signal from
                // holding this mediator after removal.
                view.goalClickedSignal.AddListener(GoalClicked);
            }
            else
            {
                view.goalClickedSignal.RemoveListener(GoalClicked);
            }
        }

        private void GoalClicked(string type)
        {
            goalClickedSignal.Dispatch(type);
        }
    }
}
