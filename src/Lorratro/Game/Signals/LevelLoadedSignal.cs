/*
 * Parameterless signal; the camera, exit doors and HUD refresh for the level when it fires.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class LevelLoadedSignal : Signal
    {

    }
}
