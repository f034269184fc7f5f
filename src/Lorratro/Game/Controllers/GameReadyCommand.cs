/*
 * Runs once GameStartCommand reports all scenes loaded, and decides how the level opens. An intro
 * level with a cutscene prefab plays the cutscene first, and CutsceneEndedCommand then dispatches
 * LevelLoadedSignal. Every other level is announced as loaded at once.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using Lorratro.Game.Model;
    using Lorratro.Game.Signals;

    public class GameReadyCommand : Command
    {
        [Inject]
        public IGame gameModel { get; set; }

        [Inject]
        public LevelLoadedSignal levelLoadedSignal { get; set; }

        [Inject]
        public StartCutsceneSignal startCutsceneSignal { get; set; }


        public override void Execute()
        {
            if (gameModel.levelData.cutscenePrefab != null && gameModel.levelData.isIntro)
            {
                startCutsceneSignal.Dispatch();
            }
            else
            {
                levelLoadedSignal.Dispatch();
            }
        }
    }
}
