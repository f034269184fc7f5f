/*
 * Mediates an EyesView by calling its init on registration; it holds no listeners, so OnRemove
 * does nothing.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.AI;

namespace Lorratro.Game.Mediators.Characters.AI {

    public class EyesMediator : Mediator
    {
        [Inject]
        public EyesView view { get; set; }

        public override void OnRegister()
        {
            view.init();
        }

        public override void OnRemove()
        {
            
        }
    }
}
