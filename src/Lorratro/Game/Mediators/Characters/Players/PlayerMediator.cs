/*
 * Links the player view to the game's shared signals in both directions. Events raised by the view
 * are dispatched again as global signals that GameContext maps to commands: reaching the goal,
 * sounding the alarm, leaving a vent, using a gadget and starting the minigame. Global signals for
 * equipping a gadget, clicking a goal, entering a vent, starting a hack, ending the minigame or
 * being spotted become calls on the view.
 */
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Characters.Players;
using Lorratro.Game.Signals;
using Lorratro.Game.Behaviours.Gadgets;
using UnityEngine;

namespace Lorratro.Game.Mediators.Characters.Players {

    public class PlayerMediator : Mediator
    {
        [Inject]
        public PlayerView view { get; set; }

        [Inject]
        public EquipGadgetSignal equipGadgetSignal { get; set; }

        [Inject]
        public GadgetUsedSignal gadgetUsedSignal { get; set; }

        [Inject]
        public GoalClickedSignal goalClickedSignal { get; set; }

        [Inject]
        public GoalReachedSignal goalReachedSignal { get; set; }

        [Inject]
        public SoundAlarmSignal soundAlarmSignal { get; set; }

        [Inject]
        public PlayerSpottedSignal playerSpottedSignal { get; set; }

        [Inject]
        public EnterVentSignal enterVentSignal { get; set; }

        [Inject]
        public ExitVentSignal exitVentSignal { get; set; }

        [Inject]
        public StartHackingSignal startHackingSignal { get; set; }

        [Inject]
        public StartMinigameSignal startMinigameSignal { get; set; }

        [Inject]
        public EndMinigameSignal endMinigameSignal { get; set; }

        /// <summary>
        /// Listeners are attached before view.init, so a view signal raised during init already
        /// reaches this mediator.
        /// </summary>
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
        /// Each of the eleven listeners added under true is removed under false, so the shared
        /// signals keep no handler of a removed mediator.
        /// </summary>
        private void UpdateListeners(bool value)
        {
            if (value)
            {
                view.goalReached.AddListener(GoalReached);
                view.soundAlarm.AddListener(SoundAlarm);
                view.exitVent.AddListener(ExitVent);
                view.gadgetUsedSignal.AddListener(GadgetUsed);
                view.startMinigame.AddListener(StartMinigame);
                equipGadgetSignal.AddListener(EquipGadget);
                goalClickedSignal.AddListener(GoalClicked);
                enterVentSignal.AddListener(EnterVent);
                startHackingSignal.AddListener(StartHacking);
                endMinigameSignal.AddListener(EndMinigame);
                playerSpottedSignal.AddListener(PlayerSpotted);
            }
            else
            {
                view.goalReached.RemoveListener(GoalReached);
                view.soundAlarm.RemoveListener(SoundAlarm);
                view.exitVent.RemoveListener(ExitVent);
                view.gadgetUsedSignal.RemoveListener(GadgetUsed);
                view.startMinigame.RemoveListener(StartMinigame);
                equipGadgetSignal.RemoveListener(EquipGadget);
                goalClickedSignal.RemoveListener(GoalClicked);
                enterVentSignal.RemoveListener(EnterVent);
                startHackingSignal.RemoveListener(StartHacking);
                endMinigameSignal.RemoveListener(EndMinigame);
                playerSpottedSignal.RemoveListener(PlayerSpotted);
            }
        }

        private void GoalClicked(string type)
        {
            view.GoalClicked(type);
        }

        private void GoalReached()
        {
            goalReachedSignal.Dispatch();
        }

        private void SoundAlarm()
        {
            soundAlarmSignal.Dispatch();
        }

        private void EquipGadget(GadgetBehaviour gadget)
        {
            view.EquipGadget(gadget);
        }

        /// <summary>
        /// The gadget and amount from the view's signal go out unchanged.
        /// </summary>
        private void GadgetUsed(GadgetBehaviour gadget, int amount)
        {
            gadgetUsedSignal.Dispatch(gadget, amount);
        }

        private void EnterVent(Vector3 position)
        {
            view.EnterVent(position);
        }

        private void ExitVent()
        {
            exitVentSignal.Dispatch();
        }

        private void StartHacking(int numStrikes)
        {
            view.StartHacking(numStrikes);
        }

        /// <summary>
        /// Passes the terminal's strike count on as the minigame argument.
        /// </summary>
        private void StartMinigame(int numStrikes)
        {
            startMinigameSignal.Dispatch( numStrikes);
        }

        /// <summary>
        /// The won flag is ignored here; EndMinigameCommand, bound to the same signal, does the
        /// failure counting.
        /// </summary>
        private void EndMinigame(bool won)
        {
            view.EndMinigame();
        }

        /// <summary>
        /// AI mediators and EndMinigameCommand both dispatch PlayerSpottedSignal, so the view hears
        /// either source.
        /// </summary>
        private void PlayerSpotted()
        {
            view.PlayerSpotted();
        }
    }
}
