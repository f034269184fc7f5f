/*
 * Shows and hides the alert overlay in step with the game's alert state. EnterAlertSignal and
 * ExitAlertSignal are passed to the view's EnterAlert and ExitAlert.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Global;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Global {

    public class AlertOverlayMediator : Mediator
    {
        [Inject]
        public AlertOverlayView view { get; set; }

        [Inject]
        public EnterAlertSignal enterAlertSignal { get; set; }

        [Inject]
        public ExitAlertSignal exitAlertSignal { get; set; }

        public override void OnRegister()
        {
            UpdateListeners(true);
            view.init();
        }

        public override void OnRemove()
        {
            UpdateListeners(false);
        }

        /// <summary>
        /// Adds both listeners on registration and removes the same two on removal, so the
        /// singleton signals do not keep calling a removed mediator.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                enterAlertSignal.AddListener(EnterAlert);
                exitAlertSignal.AddListener(ExitAlert);
            }
            else
            {
                enterAlertSignal.RemoveListener(EnterAlert);
                exitAlertSignal.RemoveListener(ExitAlert);
            }
        }

        private void EnterAlert()
        {
            view.EnterAlert();
        }

        private void ExitAlert()
        {
            view.ExitAlert();
        }
    }
}
