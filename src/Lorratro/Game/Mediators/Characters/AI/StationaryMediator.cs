/*
 * Connects an injected StationaryView to the enemy and AI listener code in its base classes.
 */
using Lorratro.Game.Views.Characters.AI;
using strange.extensions.mediation.impl;
using UnityEngine;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Characters.AI {
    public class StationaryMediator : EnemyMediator
    {
        [Inject]
        public StationaryView view { get; set; }

        /// <summary>
        /// SetView must run first, because UpdateListeners(true) reads the view it stores. init
        /// comes after that, and OnRemove releases the handlers.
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
