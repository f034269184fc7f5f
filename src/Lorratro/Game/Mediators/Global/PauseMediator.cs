/*
 * Runs the pause menu. It seeds the view with the player's stored music, sound-effect and caption
 * settings, and shows the current level when the view has a label. Each view button is turned into
 * its global signal. It writes no settings itself: the toggles are only dispatched, for other
 * handlers to act on.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Model;
using Lorratro.Game.Views.Global;
using Lorratro.Main.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Game.Mediators.Global
{
    public class PauseMediator : Mediator
    {
        #region Injects
        [Inject]
        public PauseView view { get; set; }

        [Inject]
        public LoadLevelSignal loadLevelSignal { get; set; }

        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IPlayerModel playerModel { get; set; }

        [Inject]
        public ToggleMusicSignal toggleMusicSignal { get; set; }

        [Inject]
        public ToggleSFXSignal toggleSFXSignal { get; set; }

        [Inject]
        public ShowTutorialSignal showTutorialSignal { get; set; }

        [Inject]
        public ToggleCaptionsSignal toggleCaptionsSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
            UpdateListeners(true);

            // The view gets the three flags in the order music muted, sfx muted, captions on.
            // Swapping them would show the wrong toggle states.
            view.init(playerModel.musicMuted, playerModel.sfxMuted, playerModel.captionsOn);

            // Some pause views have no level label, so the text is only set when the field is
            // assigned. Without this check, assigning the text would throw a
            // NullReferenceException.
            if (view.levelNumber != null)
            {
                view.levelNumber.text = "Level " + (levelModel.currentLevel + 1);
            }
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if(value)
            {
                view.replayLevelSignal.AddListener(ReplayLevel);
                view.loadLevelSignal.AddListener(LoadLevel);
                view.toggleMusicSignal.AddListener(ToggleMusic);
                view.toggleSFXSignal.AddListener(ToggleSFX);
                view.tutorialSignal.AddListener(ShowTutorial);
                view.toggleCaptionsSignal.AddListener(OnToggleCaptions); 
            }
            else
            {
                view.replayLevelSignal.RemoveListener(ReplayLevel);
                view.loadLevelSignal.RemoveListener(LoadLevel);
                view.toggleMusicSignal.RemoveListener(ToggleMusic);
                view.toggleSFXSignal.RemoveListener(ToggleSFX);
                view.tutorialSignal.RemoveListener(ShowTutorial);
                view.toggleCaptionsSignal.RemoveListener(OnToggleCaptions);
            }
        }

        private void ReplayLevel()
        {
            // Reloads the scene sequence for the unchanged currentLevel. The string array lines up
            // index by index with the int array, which puts "Level N" beside the -1 entry.
            loadLevelSignal.Dispatch(new int[] { UnityConstants.Scenes.MainGame, -1, UnityConstants.Scenes.Minigame }, new string[] { string.Empty, "Level " + (levelModel.currentLevel + 1), string.Empty });
        }

        private void LoadLevel(int[] sceneNumber, string[] sceneString)
        {
            loadLevelSignal.Dispatch(sceneNumber, sceneString);
        }

        private void ToggleMusic()
        {
            toggleMusicSignal.Dispatch();
        }

        private void ToggleSFX()
        {
            toggleSFXSignal.Dispatch();
        }

        private void OnToggleCaptions()
        {
            toggleCaptionsSignal.Dispatch();
        }

        private void ShowTutorial()
        {
            // The tutorial is requested with -1, the same value the lose screen sends.
            showTutorialSignal.Dispatch(-1);
        }
    }
}
