/*
 * Passes a tutorial button's page request to the global ShowTutorialSignal. The view goes to
 * ClickableMediator first, then listeners are attached, then the view is initialised.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Objects;
using Lorratro.Main.Signals;

namespace Lorratro.Game.Mediators.Objects
{
    public class TutorialButtonMediator : ClickableMediator
    {
        #region Injects
        [Inject]
        public TutorialButtonView view { get; set; }

        [Inject]
        public ShowTutorialSignal showTutorialSignal { get; set; }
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
                view.showTutorialSignal.AddListener(ShowTutorial);
            }
            else
            {
                view.showTutorialSignal.RemoveListener(ShowTutorial);
            }
        }

        private void ShowTutorial(int tutorialPage)
        {
            // The page number is forwarded unchanged, unlike the pause and lose screens, which
            // send -1.
            showTutorialSignal.Dispatch(tutorialPage);
        }
    }
}
