using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    /// <summary>
    /// Carries the strike count from the hacked button.
    /// </summary>
    public class StartHackingSignal : Signal<int>
    {

    }
}
