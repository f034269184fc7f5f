using UnityEngine;

namespace Lorratro.Game.Behaviours
{
    /// <summary>
    /// Light material and glow colour change together; each setter skips the work when the material
    /// already matches.
    /// </summary>
    public class EyesBehaviour : MonoBehaviour
    {
        /// <summary>
        /// The transform component.
        /// </summary>
        [HideInInspector]
        public Transform transform;
        /// <summary>
        /// The lightcone
        /// </summary>
        public DynamicLight light;
        /// <summary>
        /// The glow.
        /// </summary>
        public SpriteRenderer glow;
        /// <summary>
        /// The normal material.
        /// </summary>
        public Material normalMaterial;
        /// <summary>
        /// The alert material.
        /// </summary>
        public Material alertMaterial;
        /// <summary>
        /// The detect material.
        /// </summary>
        public Material detectMaterial;

        Color normalColor = new Color(0.0f,1.0f,0.85f,1.0f);
        Color alertColor = new Color(1.0f,0.89f,0.0f,1.0f);
        Color detectColor = new Color(0.72f,0.0f,0.0f,1.0f);

        /// <summary>
        /// Awake this instance.
        /// </summary>
        public void Awake()
        {
            transform = GetComponent<Transform>();
            // Only the glow is set here; the light keeps whatever material it was given until a
            // setter runs.
            glow.color = normalColor;
        }
        /// <summary>
        /// Sets the active.
        /// </summary>
        /// <param name="active">If set to <c>true</c> active.</param>
        public void SetActive(bool active)
        {
            // Toggles this component's whole GameObject, not just the light.
            gameObject.SetActive(active);
        }
        /// <summary>
        /// Sets the normal.
        /// </summary>
        public void SetNormal()
        {
            // Only the material is compared, so a glow changed elsewhere is not corrected while
            // the material matches.
            if (light.lightMaterial != normalMaterial)
            {
                light.lightMaterial = normalMaterial;
                glow.color = normalColor;
            }
        }
        /// <summary>
        /// Sets the alert.
        /// </summary>
        public void SetAlert()
        {
            if (light.lightMaterial != alertMaterial)
            {
                light.lightMaterial = alertMaterial;
                glow.color = alertColor;
            }
        }
        /// <summary>
        /// Sets the detect.
        /// </summary>
        public void SetDetect()
        {
            if (light.lightMaterial != detectMaterial)
            {
                light.lightMaterial = detectMaterial;
                glow.color = detectColor;
            }
        }
    }
}
