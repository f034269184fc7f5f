/*
 * Carries whether a minigame was won; the camera returns, and buttons interact on wins.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class EndMinigameSignal : Signal<bool>
    {

    }
}
