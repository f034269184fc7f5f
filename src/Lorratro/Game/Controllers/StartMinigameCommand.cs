/*
 * Starts the Codebreaker minigame. It stores the strike count as minigameFails on the shared model
 * and passes the count to NewGameSignal.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using Lorratro.Game.Model;
    using Lorratro.Codebreaker.Signals;
    using UnityEngine;

    public class StartMinigameCommand : Command
    {
        [Inject]
        public int numStrikes { get; set; }

        [Inject]
        public IGame gameModel { get; set; }

        [Inject]
        public NewGameSignal newGameSignal { get; set; }

        public override void Execute()
        {
            // EndMinigameCommand counts failures upward from this value toward 3.
            gameModel.minigameFails = numStrikes;
            newGameSignal.Dispatch(numStrikes);
        }
    }
}
