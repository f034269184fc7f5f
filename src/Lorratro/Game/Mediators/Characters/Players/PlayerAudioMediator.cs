/*
 * Mediates a PlayerAudioView. Registration calls UpdateListeners(true) then init, and removal
 * calls UpdateListeners(false). Both branches of UpdateListeners are empty, so only init has an
 * effect.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players;

namespace Lorratro.Game.Mediators.Characters.Players {

    public class PlayerAudioMediator : Mediator
    {
        [Inject]
        public PlayerAudioView view { get; set; }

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
