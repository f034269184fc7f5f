/*
 * Chooses what follows a cutscene. After an intro cutscene the level starts through
 * LevelLoadedSignal. Any other cutscene is the one GoalReachedCommand plays at the end, so the
 * level completes through LevelCompletedSignal.
 */
namespace Lorratro.Game.Controllers {

    using strange.extensions.command.impl;
    using Lorratro.Game.Model;
    using Lorratro.Game.Signals;

    public class CutsceneEndedCommand : Command
    {
        [Inject]
        public IGame gameModel { get; set; }

        [Inject]
        public LevelLoadedSignal levelLoadedSignal { get; set; }

        [Inject]
        public LevelCompletedSignal levelCompletedSignal { get; set; }

        public override void Execute()
        {
            if (gameModel.levelData.isIntro)
            {
                levelLoadedSignal.Dispatch();
            }
            else
            {
                levelCompletedSignal.Dispatch();
            }
        }
    }
}
