/*
 * Base for objects that another object can trigger; Interact does nothing until a subclass
 * overrides it.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Game.Views.Objects
{
    public class InteractiveView : View
    {

        internal void init()
        {
            
        }

        public virtual void Interact()
        {

        }
    }
}
