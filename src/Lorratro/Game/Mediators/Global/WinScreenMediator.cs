/*
 * Runs the win screen. The view is labelled with the finished level and pulls the star count and
 * total time when it asks for them. From here the player can load the next level, replay the
 * current one, or load any scenes the view names. Moving on changes the shared level model before
 * the load is dispatched.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Global;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;
using Lorratro.Game.Model;

namespace Lorratro.Game.Mediators.Global
{
    public class WinScreenMediator : Mediator
    {
        #region Injects
        [Inject] public WinScreenView view { get; set; }

        [Inject] public IGame gameModel { get; set; }

        [Inject] public ILevelModel levelModel { get; set; }

        [Inject] public IPlayerModel playerModel { get; set; }

        [Inject] public LoadLevelSignal loadLevelSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
            UpdateListeners(true);

            view.init();

            view.SetLevel(levelModel.currentLevel+1);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if (value)
            {
                view.nextLevelSignal.AddListener(NextLevel);
                view.replayLevelSignal.AddListener(ReplayLevel);
                view.loadLevelSignal.AddListener(LoadLevel);
                view.requestLevelStatsSignal.AddListener(RequestLevelStats);
            }
            else
            {
                view.nextLevelSignal.RemoveListener(NextLevel);
                view.replayLevelSignal.RemoveListener(ReplayLevel);
                view.loadLevelSignal.RemoveListener(LoadLevel);
                view.requestLevelStatsSignal.RemoveListener(RequestLevelStats);
            }
        }

        private void RequestLevelStats()
        {
            // Stars and totalTime are read when the view asks for them, so they include the
            // StarLost and SetTime updates GameUIMediator made during the level.
            view.SetStars(gameModel.stars);
            view.SetTime(gameModel.totalTime);
        }

        private void NextLevel()
        {
            // The increment happens before the label is built. Finishing currentLevel 2 moves it
            // to 3 and dispatches "Level 4".
            levelModel.currentLevel++;
            loadLevelSignal.Dispatch(new int[] { UnityConstants.Scenes.MainGame, -1, UnityConstants.Scenes.Minigame }, new string[] { string.Empty, "Level " + (levelModel.currentLevel + 1), string.Empty });
        }

        private void ReplayLevel()
        {
            // Uses the same arrays as NextLevel but without the increment, so the finished level
            // loads again, e.g. currentLevel 2 dispatches "Level 3".
            loadLevelSignal.Dispatch(new int[] { UnityConstants.Scenes.MainGame, -1, UnityConstants.Scenes.Minigame }, new string[] { string.Empty, "Level " + (levelModel.currentLevel + 1), string.Empty });
        }

        private void LoadLevel(int[] sceneNumber, string[] sceneString)
        {
            loadLevelSignal.Dispatch(sceneNumber, sceneString);
        }
    }
}
