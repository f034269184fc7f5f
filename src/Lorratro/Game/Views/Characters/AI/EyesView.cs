/*
 * Wraps the enemy's vision cone: it switches the cone's GameObject on and off and swaps its light
 * between the normal, alert and detect materials. A material is assigned only when it differs, so
 * AIView's per-frame calls do not reset the light on every frame.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Lorratro.Game.Views.Characters.AI
{
    public class EyesView : View
    {
        [HideInInspector]
        public Transform transform;
        public DynamicLight light;
        public Material normal;
        public Material alert;
        public Material detect;


        internal void init()
        {
            transform = GetComponent<Transform>();
        }

        public void SetActive(bool active)
        {
            // Deactivating the object also makes AIView skip its sight checks.
            gameObject.SetActive(active);
        }

        public void SetNormal()
        {
            if (light.lightMaterial != normal)
            {
                light.lightMaterial = normal;
            }
        }

        public void SetAlert()
        {
            if (light.lightMaterial != alert)
            {
                light.lightMaterial = alert;
            }
        }

        public void SetDetect()
        {
            if (light.lightMaterial != detect)
            {
                light.lightMaterial = detect;
            }
        }
    }

}
