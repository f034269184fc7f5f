/*
 * Mediates a GrenadeView by calling its init on registration; it holds no listeners, so OnRemove
 * does nothing.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players.Gadgets;

namespace Lorratro.Game.Mediators.Characters.Players.Gadgets {

    public class GrenadeMediator : Mediator
    {
        [Inject]
        public GrenadeView view { get; set; }

        public override void OnRegister()
        {
            view.init();
        }

        public override void OnRemove()
        {

        }
    }
}
