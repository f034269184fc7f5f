/*
 * Connects an exit door to game-wide signals. Goal clicks and head-hunter requests from the view
 * are rebroadcast, and the level-loaded signal is passed back to the view. The view is stored in
 * the base class and listeners are attached before the view is initialised.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class ExitDoorMediator : ClickableMediator
    {
        #region Injects
        [Inject] public ExitDoorView view { get; set; }

        [Inject] public LevelLoadedSignal levelLoadedSignal { get; set; }

        [Inject] public ShowHeadHunterSignal showHeadHunterSignal { get; set; }

        [Inject] public GoalClickedSignal goalClickedSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
 	        SetView(view);
            UpdateListeners(true);
            
            view.init();
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        private void UpdateListeners(bool value)
        {
            if(value)
            {
                view.goalClickedSignal.AddListener(GoalClicked);

                view.showHeadHunterSignal.AddListener(ShowHeadHunter);

                levelLoadedSignal.AddListener(LevelLoaded);
            }
            else
            {
                view.goalClickedSignal.RemoveListener(GoalClicked);

                view.showHeadHunterSignal.RemoveListener(ShowHeadHunter);

                levelLoadedSignal.RemoveListener(LevelLoaded);
            }
        }

        private void LevelLoaded()
        {
            view.LevelLoaded();
        }

        private void ShowHeadHunter(Transform target)
        {
            // The view's target Transform is passed on unchanged. CameraMediator receives
            // ShowHeadHunterSignal and hands the target to its camera view.
            showHeadHunterSignal.Dispatch(target);
        }

        private void GoalClicked(string type)
        {
            // The goal type string is forwarded exactly as the view gave it.
            goalClickedSignal.Dispatch(type);
        }
    }
}
