/*
 * Links the in-level HUD view with the shared game model and the game-wide signals. View events
 * for gadget equip, star loss, time set and level load are forwarded to signals or written into
 * the IGame model. Level start, gadget use, music toggles, cutscenes, win, loss and alert signals
 * drive the view. The model values written here, stars and totalTime, are the ones
 * WinScreenMediator later reads for its stats.
 */
using UnityEngine;
using Lorratro.Main.Model;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Behaviours.Gadgets;
using Lorratro.Game.Signals;
using Lorratro.Game.Model;
using Lorratro.Main.Signals;

namespace Lorratro.Game.Mediators.Global
{
    public class GameUIMediator : Mediator
    {
        #region Injects
        [Inject]
        public GameUIView view { get; set; }
        [Inject]
        public ILevelModel levelModel { get; set; }

        [Inject]
        public IGame gameModel { get; set; }

        #region Common signals
        [Inject]
        public LevelLoadedSignal levelLoadedSignal { get; set; }

        [Inject]
        public EquipGadgetSignal equipGadgetSignal { get; set; }

        [Inject]
        public GadgetUsedSignal gadgetUsedSignal { get; set; }

        [Inject]
        public LevelCompletedSignal levelCompletedSignal { get; set; }

        [Inject]
        public PlayerSpottedSignal playerSpottedSignal { get; set; }

        [Inject]
        public ToggleMusicSignal toggleMusicSignal { get; set; }

        [Inject]
        public StartCutsceneSignal startCutsceneSignal { get; set; }

        [Inject]
        public CutsceneEndedSignal cutsceneEndedSignal { get; set; }

        [Inject]
        public EnterAlertSignal enterAlertSignal { get; set; }

        [Inject]
        public ExitAlertSignal exitAlertSignal{ get; set; }

        [Inject]
        public LoadLevelSignal loadLevelSignal { get; set; }
        #endregion
        #endregion Injects

        public override void OnRegister()
        {
            UpdateListeners(true);

            view.init();

            // currentLevel is zero-based here, so currentLevel 0 shows "Level 1".
            view.levelNumber.text = "Level " + (levelModel.currentLevel+1);
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// Both branches must list the same pairs. exitAlertSignal is only dispatched by this class
        /// and never listened to, so it does not appear here.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                // View signals
                view.equipGadget.AddListener(EquipGadget);
                view.starLost.AddListener(StarLost);
                view.loadLevelSignal.AddListener(LoadLevel);
                view.setTimeSignal.AddListener(SetTime);

                // Common signals
                levelLoadedSignal.AddListener(LevelStarted);
                gadgetUsedSignal.AddListener(GadgetUsed);
                toggleMusicSignal.AddListener(ToggleMusic);
                startCutsceneSignal.AddListener(OnStartCutscene);
                cutsceneEndedSignal.AddListener(OnCutsceneEnded);
                levelCompletedSignal.AddListener(ShowWinScreen);
                playerSpottedSignal.AddListener(ShowLoseScreen);
                enterAlertSignal.AddListener(EnterAlert);
            }
            else
            {
                view.equipGadget.RemoveListener(EquipGadget);
                view.starLost.RemoveListener(StarLost);
                view.loadLevelSignal.RemoveListener(LoadLevel);
                view.setTimeSignal.RemoveListener(SetTime);

                levelLoadedSignal.RemoveListener(LevelStarted);
                gadgetUsedSignal.RemoveListener(GadgetUsed);
                toggleMusicSignal.RemoveListener(ToggleMusic);
                startCutsceneSignal.RemoveListener(OnStartCutscene);
                cutsceneEndedSignal.RemoveListener(OnCutsceneEnded);
                levelCompletedSignal.RemoveListener(ShowWinScreen);
                playerSpottedSignal.RemoveListener(ShowLoseScreen);
                enterAlertSignal.RemoveListener(EnterAlert);
            }
        }

        private void LevelStarted()
        {
            // The view receives whatever LevelData the game model holds when LevelLoadedSignal
            // fires, so levelData has to be set before that signal is dispatched.
            view.StartLevel(gameModel.levelData);
        }

        private void EquipGadget(GadgetBehaviour gadget)
        {
            equipGadgetSignal.Dispatch(gadget);
        }

        private void StarLost()
        {
            // Subtracts one from the shared star count, which GameModel starts at 3.
            // WinScreenMediator reads the result, so two star losses leave 1 star shown.
            gameModel.stars--;
        }

        private void ToggleMusic()
        {
            view.ToggleMusic();
        }

        private void GadgetUsed(GadgetBehaviour gadget, int amount)
        {
            view.GadgetUsed(gadget, amount);
        }

        private void ShowWinScreen()
        {
            view.ShowWinScreen();
        }

        private void ShowLoseScreen()
        {
            // MonoBehaviour.Invoke calls the view's ShowLoseScreen by name after 2.75 seconds of
            // scaled time, so the lose screen appears with a delay. Renaming that view method
            // breaks this without a compile error.
            view.Invoke("ShowLoseScreen", 2.75f);
        }

        private void EnterAlert()
        {
            // Each alert schedules its own ExitAlert on this mediator 5 seconds later, and earlier
            // invokes are not cancelled. Alerts at 0 s and 2 s therefore give two exits, at 5 s
            // and 7 s.
            Invoke("ExitAlert", 5f);
        }

        private void ExitAlert()
        {
            exitAlertSignal.Dispatch();
        }

        private void SetTime(float time)
        {
            // The time reported by the view becomes totalTime, which the win screen displays.
            gameModel.totalTime = time;
        }

        private void LoadLevel(int[] sceneNumber, string[] sceneString)
        {
            loadLevelSignal.Dispatch(sceneNumber, sceneString);
        }

        private void OnStartCutscene()
        {
            view.PauseBGM();
        }

        private void OnCutsceneEnded()
        {
            view.PlayBGM();
        }
    }
}
