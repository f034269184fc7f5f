/*
 * Parameterless signal; GameUIMediator pauses background music when it fires.
 */
using UnityEngine;
using strange.extensions.signal.impl;
namespace Lorratro.Game.Signals
{
    public class StartCutsceneSignal : Signal
    {

    }
}
