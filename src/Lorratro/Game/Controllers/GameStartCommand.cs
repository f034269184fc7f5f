/*
 * Loads the current level's LevelData from Resources into the shared game model and counts this
 * scene as loaded; the third scene counted dispatches LevelsReadySignal.
 */
namespace Lorratro.Game.Controllers {
    using strange.extensions.command.impl;
    using UnityEngine;
    using Lorratro.Main.Model;
    using Lorratro.Game.Model;
    using Lorratro.Game.Signals;

    public class GameStartCommand : Command
    {
        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IGame gameModel {get;set;}

        [Inject]
        public LevelsReadySignal levelReadySignal { get; set; }

        public override void Execute()
        {
            // The level number is one-based and zero-padded, so currentLevel 0 loads Level01 and 9
            // loads Level10. A missing asset leaves levelData null.
            gameModel.levelData = Resources.Load("AssetBundles/Levels/Level" + (levelModel.currentLevel + 1).ToString("00")) as LevelData; ;
            gameModel.scenesLoaded++;
            if (gameModel.scenesLoaded == 3)
            {
                levelReadySignal.Dispatch();
            }
        }
    }
}
