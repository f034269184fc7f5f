/*
 * Parameterless vent-exit signal; resets camera smoothing and calls each listening vent's
 * PlayerExit.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class ExitVentSignal : Signal { }
}
