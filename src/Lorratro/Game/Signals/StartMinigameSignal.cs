using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    /// <summary>
    /// Any strike count disables the camera the same way.
    /// </summary>
    public class StartMinigameSignal : Signal<int>
    {

    }
}
