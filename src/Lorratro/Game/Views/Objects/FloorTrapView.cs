/*
 * Floor trap that sends soundAlarmSignal each time a player-tagged collider enters it. It hides
 * its renderer while the player is inside and shows it again on exit.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

namespace Lorratro.Game.Views.Objects
{
    public class FloorTrapView : InteractiveView
    {
        public Signal soundAlarmSignal = new Signal();

        internal void init()
        {
            
        }

        protected void OnTriggerEnter2D(Collider2D other)
        {
            if (other.tag == Constants.TagConstants.PLAYER)
            {
                soundAlarmSignal.Dispatch();
                GetComponent<Renderer>().enabled = false;
            }
        }

        protected void OnTriggerExit2D(Collider2D other)
        {
            if (other.tag == Constants.TagConstants.PLAYER)
            {
                GetComponent<Renderer>().enabled = true;
            }
        }
    }
}
