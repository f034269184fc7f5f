/*
 * Connects a CutsceneView to the rest of the game. After initialising the view it hides captions
 * when the player has turned them off. When the view reports that the cutscene finished, it
 * rebroadcasts that globally and destroys its own GameObject.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Views.Global;
using Lorratro.Main.Model;
using Lorratro.Game.Signals;

namespace Lorratro.Game.Mediators.Global
{
    public class CutsceneMediator : Mediator
    {
        #region Injects
        [Inject] public CutsceneView view { get; set; }

        [Inject] public IPlayerModel playerModel { get; set; }

        [Inject] public CutsceneEndedSignal cutsceneEndedSignal { get; set; }
        #endregion

        public override void OnRegister()
        {
            view.init();

            view.cutsceneEndedSignal.AddListener(OnCutsceneEnded);

            if (!playerModel.captionsOn)
            {
                view.DisableCaptions();
            }
        }

        public override void OnRemove()
        {
            view.cutsceneEndedSignal.RemoveListener(OnCutsceneEnded);
        }

        private void OnCutsceneEnded()
        {
            cutsceneEndedSignal.Dispatch();

            // Dispatch runs first so listeners react before the object goes. Unity carries out the
            // destroy at the end of the frame.
            Destroy(gameObject);
        }
    }
}
