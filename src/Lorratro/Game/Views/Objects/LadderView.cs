/*
 * Component that only holds a wall object reference and has no behaviour.
 */
using UnityEngine;

namespace Lorratro.Game.Views.Objects
{
    public class LadderView : strange.extensions.mediation.impl.View
    {
        public GameObject wall;
        internal void init()
        {
            
        }
    }
}
