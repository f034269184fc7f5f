/*
 * Drives the lose screen. It labels the view with the one-based level number and turns the view's
 * replay, load and tutorial requests into global signals.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Main.Model;
using Lorratro.Game.Views.Global;
using Lorratro.Main.Signals;

namespace Lorratro.Game.Mediators.Global
{
    public class LoseScreenMediator : Mediator
    {
        #region Injects
        [Inject] public ILevelModel levelModel { get; set; }

        [Inject] public IPlayerModel playerModel { get; set; }

        [Inject]
        public LoseScreenView view { get; set; }

        [Inject] public LoadLevelSignal loadLevelSignal { get; set; }

        [Inject]
        public ShowTutorialSignal showTutorialSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
            UpdateListeners(true);

            view.init();

            // currentLevel is zero-based, so a stored 4 is shown as 5.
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
                view.replayLevelSignal.AddListener(ReplayLevel);
                view.loadLevelSignal.AddListener(LoadLevel);
                view.tutorialSignal.AddListener(ShowTutorial);
            }
            else
            {
                view.replayLevelSignal.RemoveListener(ReplayLevel);
                view.loadLevelSignal.RemoveListener(LoadLevel);
                view.tutorialSignal.RemoveListener(ShowTutorial);
            }
        }

        private void ReplayLevel()
        {
            // Builds the same parallel scene arrays that the pause and win screens use, without
            // changing currentLevel, so the current level loads again. The level label sits at the
            // index paired with -1; currentLevel 0 gives "Level 1".
            loadLevelSignal.Dispatch(new int[] { UnityConstants.Scenes.MainGame, -1, UnityConstants.Scenes.Minigame }, new string[] { string.Empty, "Level " + (levelModel.currentLevel + 1), string.Empty });
        }

        private void LoadLevel(int[] sceneNumber, string[] sceneString)
        {
            loadLevelSignal.Dispatch(sceneNumber, sceneString);
        }

        private void ShowTutorial()
        {
            // The tutorial is requested with -1 rather than with a page number.
            showTutorialSignal.Dispatch(-1);
        }
    }
}
