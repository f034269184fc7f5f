/*
 * Intermediate mediator for enemy AI that keeps an EnemyView reference beside the base AIView one.
 */
using Lorratro.Game.Views.Characters.AI;
using strange.extensions.mediation.impl;
using UnityEngine;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Characters.AI {
    public class EnemyMediator : AIMediator
    {
        [HideInInspector]
        public new EnemyView view;

        public override void OnRegister()
        {
            
        }

        public override void OnRemove()
        {
           
        }

        /// <summary>
        /// Sets both fields, because the base listener code reads only the AIView field that this
        /// one hides.
        /// </summary>
        internal void SetView(EnemyView view)
        {
            base.SetView(view);
            this.view = view;
        }

        internal new void UpdateListeners(bool value)
        {
            base.UpdateListeners(value);
        }
    }
}
