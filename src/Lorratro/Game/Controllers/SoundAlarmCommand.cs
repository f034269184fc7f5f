/*
 * Raises the alarm by first putting the shared game model into alert. It then dispatches
 * EnterAlertSignal, which the AI and alert overlay mediators listen for.
 */
namespace Lorratro.Game.Controllers {

    using Lorratro.Game.Model;
    using strange.extensions.command.impl;
    using Lorratro.Game.Signals;
    using UnityEngine;

    public class SoundAlarmCommand : Command
    {
        [Inject]
        public IGame model { get; set; }

        [Inject]
        public EnterAlertSignal enterAlertSignal { get; set; }

        [Inject]
        public ExitAlertSignal exitAlertSignal { get; set; }

        public override void Execute()
        {
            model.EnterAlert();
            enterAlertSignal.Dispatch();
        }
    }
}
