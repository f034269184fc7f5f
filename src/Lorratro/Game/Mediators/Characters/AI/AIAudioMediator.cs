/*
 * Mediates an AIAudioView by calling its init on registration; it subscribes to nothing, so
 * removal has nothing to undo.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.AI;

namespace Lorratro.Game.Mediators.Characters.AI {

    public class AIAudioMediator : Mediator
    {
        [Inject]
        public AIAudioView view { get; set; }

        public override void OnRegister()
        {
            view.init();
        }

        public override void OnRemove()
        {
            
        }
    }
}
