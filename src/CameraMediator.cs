/*
 * Moves camera changes driven by game-wide signals onto CameraView. On registration it subscribes
 * to the level-load, head-hunter, vent and minigame signals and then initialises the view; on
 * removal it unsubscribes the same six handlers. Entering a vent turns on camera smoothing and
 * leaving a vent turns it off. A minigame hides the camera component until that minigame ends.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Lorratro.Game.Signals;

public class CameraMediator : Mediator
{
    [Inject]
    public CameraView view { get; set; }

    #region Commons signals
    [Inject]
    public LevelLoadedSignal levelLoadedSignal { get; set; }

    [Inject]
    public ShowHeadHunterSignal showHeadHunterSignal { get; set; }

    [Inject]
    public EnterVentSignal enterVentSignal { get; set; }

    [Inject]
    public ExitVentSignal exitVentSignal { get; set; }

    [Inject]
    public StartMinigameSignal startMinigameSignal { get; set; }

    [Inject]
    public EndMinigameSignal endMinigameSignal { get; set; }
    #endregion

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
    /// Both branches must name the same signal and handler pairs. A handler left out of the false
    /// branch would leave the signal holding this mediator after removal.
    /// </summary>
    private void UpdateListeners(bool value)
    {
        if (value)
        {
            levelLoadedSignal.AddListener(LevelLoaded);

            showHeadHunterSignal.AddListener(ShowHeadHunter);

            enterVentSignal.AddListener(EnterVent);
            exitVentSignal.AddListener(ExitVent);

            startMinigameSignal.AddListener(StartMinigame);
            endMinigameSignal.AddListener(EndMinigame);
        }
        else
        {
            levelLoadedSignal.RemoveListener(LevelLoaded);

            showHeadHunterSignal.RemoveListener(ShowHeadHunter);

            enterVentSignal.RemoveListener(EnterVent);
            exitVentSignal.RemoveListener(ExitVent);

            startMinigameSignal.RemoveListener(StartMinigame);
            endMinigameSignal.RemoveListener(EndMinigame);
        }
    }

    private void LevelLoaded()
    {
        view.LevelLoaded();
    }

    private void ShowHeadHunter(Transform target)
    {
        view.ShowHeadHunter(target);
    }

    private void EnterVent(Vector3 position)
    {
        // The dispatched position is ignored. The camera only switches into vent mode and gets a
        // 0.2 smoothing value, which ExitVent sets back to 0.
        view.EnterVent();
        view.SetSmoothDamp(0.2f);
    }

    private void ExitVent()
    {
        view.SetSmoothDamp(0f);
    }

    /// <summary>
    /// Disables the camera component for the whole minigame. The strike count is ignored, so every
    /// minigame hides it the same way.
    /// </summary>
    private void StartMinigame(int numStrikes)
    {
        view.camera.enabled = false;
    }

    private void EndMinigame(bool won)
    {
        // The camera comes back whether the minigame was won or lost.
        view.camera.enabled = true;
    }
}
