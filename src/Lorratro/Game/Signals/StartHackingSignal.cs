using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    /// <summary>
    /// Carries the id from the hacked button.
    /// </summary>
    public class StartHackingSignal : Signal<int>
    {

    }
}
