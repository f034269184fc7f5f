using UnityEngine;
using strange.extensions.signal.impl;

namespace Lorratro.Game.Views.Objects
{
    /// <summary>
    /// Vent the player enters by a click in range; the player comes out at the linked vent.
    /// </summary>
    public class VentView : ClickableView
    {
        public VentView linkedVent;

        bool entered;

        public Signal<Vector3> enterVent = new Signal<Vector3>();

        protected override void OnClicked()
        {
            if (entered)
                return;
            base.OnClicked();
            entered = true;
            enterVent.Dispatch(linkedVent.transform.position);
        }

        public void PlayerExit()
        {
            entered = false;
        }
    }
}
