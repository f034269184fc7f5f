/*
 * Carries a Transform from exit doors on to CameraView.ShowHeadHunter.
 */
using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Signals
{
    public class ShowHeadHunterSignal : Signal<Transform>
    {

    }
}
