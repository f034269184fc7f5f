/*
 * Counts failed minigames on the shared game model, and a win changes nothing.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using Lorratro.Game.Model;
    using Lorratro.Game.Signals;

    public class EndMinigameCommand : Command
    {
        [Inject]
        public IGame gameModel { get; set; }

        [Inject]
        public PlayerSpottedSignal playerSpottedSignal { get; set; }

        [Inject]
        public bool won { get; set; }


        public override void Execute()
        {
            if (won)
            {
                
            }
            else
            {
                gameModel.minigameFails++;
                // The test is equality, so the signal fires only on the failure that brings the
                // count to exactly 3. For example, with the count seeded at 1 by
                // StartMinigameCommand, it fires on the second failure.
                if (gameModel.minigameFails == 3)
                {
                    playerSpottedSignal.Dispatch();
                }
            }
        }
    }
}
