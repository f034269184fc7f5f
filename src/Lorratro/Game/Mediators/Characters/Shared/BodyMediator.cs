/*
 * Mediates a BodyView by calling its init on registration; it holds no listeners, so OnRemove does
 * nothing.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Shared;

namespace Lorratro.Game.Mediators.Characters.Shared {

    public class BodyMediator : Mediator
    {
        [Inject]
        public BodyView view { get; set; }

        public override void OnRegister()
        {
            view.init();
        }

        public override void OnRemove()
        {
            
        }
    }
}
