/*
 * Records a finished level. It asks the model to handle the goal, then updates the player's
 * unlocked level and star count and saves. Last, it either plays the level's closing cutscene or
 * completes the level.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using Lorratro.Game.Model;
    using Lorratro.Game.Signals;
    using Lorratro.Main.Model;
    using UnityEngine;
    using Lorratro.Main.Signals;

    public class GoalReachedCommand : Command
    {
        [Inject]
        public IGame gameModel {get;set;}
        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public SaveDataSignal saveDataSignal { get; set; }

        [Inject]
        public LevelCompletedSignal levelCompletedSignal { get; set; }

        [Inject]
        public StartCutsceneSignal startCutsceneSignal { get; set; }

        public override void Execute()
        {
            gameModel.GoalReached();

            // A level below levelUnlocked was cleared before, so only a better star count is kept.
            // For example, with currentLevel 2 and levelUnlocked 3, a stored 2 rises to 3 but
            // never drops.
            if (playerModel.levelUnlocked > levelModel.currentLevel)
            {
                if (playerModel.levelStars[levelModel.currentLevel] < gameModel.stars)
                {
                    playerModel.levelStars[levelModel.currentLevel] = gameModel.stars;
                }
            }
            else
            {
                // A first clear unlocks the next level, so currentLevel 2 sets levelUnlocked to 3.
                playerModel.levelUnlocked = levelModel.currentLevel + 1;
                playerModel.levelStars[levelModel.currentLevel] = gameModel.stars;
            }

            saveDataSignal.Dispatch();

            // Only non-intro levels play a cutscene here; intro cutscenes run at level start from
            // GameReadyCommand.
            if (gameModel.levelData.cutscenePrefab != null && !gameModel.levelData.isIntro)
            {
                startCutsceneSignal.Dispatch();
            }
            else
            {
                levelCompletedSignal.Dispatch();
            }
        }
    }
}
