/*
 * Platform that switches itself on and off by elapsed time. It stays solid with its collider
 * enabled for changeTimeOff (7 s), then is gone for changeTimeOn (4 s), an 11 s cycle starting
 * from init. Each switch swaps the tk2d sprite by name, toggles the collider and plays the
 * matching clip.
 */
using UnityEngine;

namespace Lorratro.Game.Views.Objects
{
    public class DisapearingPlatformView : strange.extensions.mediation.impl.View
    {
        public AudioClip disappear;
        public AudioClip reappear;
        private tk2dSprite sprite;
        private float lastChange = -1;

        private float changeTimeOn = 4;
        private float changeTimeOff = 7;

        internal void init()
        {
            sprite = GetComponent<tk2dSprite>();
            lastChange = Time.time;
        }

        void Update()
        {
            // && binds tighter than ||, so this reads as: off for more than 4 s, or on for more
            // than 7 s.
            if(!collider2D.isActiveAndEnabled && Time.time - lastChange > changeTimeOn || collider2D.isActiveAndEnabled && Time.time - lastChange > changeTimeOff)
            {
                FlipPlatform();
            }
        }

        void FlipPlatform()
        {
            if (collider2D.isActiveAndEnabled)
            {
                sprite.SetSprite(sprite.GetSpriteIdByName("disPlatOff"));
                collider2D.enabled = false;
                audio.volume = GameConstants.sfxVolume;
                audio.PlayOneShot(disappear);
            }
            else
            {
                sprite.SetSprite(sprite.GetSpriteIdByName("disPlatOn"));
                collider2D.enabled = true;
                audio.volume = GameConstants.sfxVolume;
                audio.PlayOneShot(reappear);
            }
                    
            lastChange = Time.time;
        }
    }
}
