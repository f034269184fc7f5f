/*
 * Parameterless signal; GameUIMediator shows the win screen when it fires.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class LevelCompletedSignal : Signal
    {

    }
}
